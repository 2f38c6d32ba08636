using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// Example code on how to visualise a navmesh path with a line renderer.
/// 
/// Attach this script onto an object with a navmesh agent. Make sure a target is defined.
/// Attach a line renderer to the same object. This will be where the path is drawn.
/// </summary>

//You should require that you attach the script to an object with a navmesh agent.
// If you attach it to something without a navmesh agent you will get an error.
[RequireComponent(typeof(NavMeshAgent))]
public class NavMeshManager : MonoBehaviour
{

    //This is the NavMeshAgent that will be calling the shots here.
    public NavMeshAgent agent;

    // We get the agent's path  from NavMeshAgent.destination. This is to update the destination every frame.
    // (which could be important if both the agent and the target are moving)
    public Vector3 destination;

    //This is the target the agent moves towards.
    public Transform target;

    //This is the line renderer that will visulaise the path.
    public LineRenderer line;

    // Use this for initialization
    void Start()
    {
        // attach the NavMeshAgent to the script variable.
        agent = GetComponent<NavMeshAgent>();

        //Get the destination attribute from the agent. This will plot the path correctly from the start.
        destination = agent.destination;

        //Attach the line renderer to the script variable.
        line = GetComponent<LineRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        //Leave if there is no target.
        if (target == null)
        {
            // With no target the agent keeps whatever destination it last received and the line is
            // left as last drawn. OnReaching is not called, even if the agent is standing still.
            return;
        }

        //First check if the target to the destination has moved. If it has then we need to re-draw the path.
        if (Vector3.Distance(destination, target.position) > agent.stoppingDistance)
        {
            //Update the destination.
            destination = target.position;

            //Update the NavMeshAgent destination.
            agent.destination = destination;

            //call the function to get the path.
            GetPath();
        }

        //If the agent has reached the end of the path then you might want to have it trigger then end of the script.
        else
        {
            //put whatever function you would like to debug in here.
            OnReaching();
        }
    }

    //GetPath will be called every time the target's position changes.
    void GetPath()
    {
        //Set the first point in the line to the start of the agent, or the object. In the case of the example this will be the ball.
        line.SetPosition(0, transform.position);

        //Calculate the path to the destination straight away, as the agent's own path is computed over several frames.
        NavMeshPath path = new NavMeshPath();
        agent.CalculatePath(destination, path);

        //Send the path information over to DrawPath function.
        DrawPath(path);
    }

    //Called when the agent has reached the end of the path.
    public void OnReaching()
    {
        //put whatever function you want to happen here.
        Debug.Log("REACHED!");
    }

    //This is called when it's time to draw the path.
    void DrawPath(NavMeshPath path)
    {
        //If the path consists of less then 2 points there is no point in drawing it with a line so leave this function.
        if (path.corners.Length < 2)
        {
            // Leaving here keeps the line's previous positionCount and points. GetPath has already
            // moved point 0 to the agent's current position, so the old route stays on screen with
            // a new start. This can happen when no path to the destination could be calculated
            // and the path holds fewer than two corners.
            return;
        }

        //Set the points in the line renderer to the amount of points in the path
        line.positionCount = path.corners.Length;

        //Cycle through the path. Start at 1 because the line starts at 0 so it doesn't overlap itself.
        for (int i = 1; i < path.corners.Length; i++)
        {
            //set the points.
            line.SetPosition(i, path.corners[i]);
        }

    }
}
