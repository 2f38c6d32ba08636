/*
 * Handles the builder window's ready flag, the start of a compilation and the rollback of the
 * called virtual builds. All three work through the shared graph view and the static lists on
 * VirtualBuild.
 */
using IFSCL.Skid;
using IFSCL.UI;
using IFSCL.VirtualWorld;
using Translations;
using UnityEngine;
using UnityEngine.EventSystems;

namespace IFSCL.Programs
{
    public partial class PrgVirtualBuilder
    {

        public void SetReadyToCompile(bool onOff)
        {
            if(graph.gameObject.activeSelf)
            {
                // The graph's animator plays a state only when the flag really turns off, or on
                // every request to turn it on. The flag itself is stored even while the graph
                // object is inactive.
                if (readyToCompile && onOff == false) graph.animator.Play("rec_{0:0000}_{1:00}_{2:00}");
                else if(onOff)  graph.animator.Play("remove");
            }
            readyToCompile = onOff;
        }

        public virtual void StartCompilation()
        {
            graph.LaunchCompilation();
            isBuilding = true;
            base.OnCloseFinished();
        }

        public void RemoveToHistory()
        {
            if (VirtualBuild.buildsCalled.Count > 1)
            {
                VirtualBuild.buildsCalled_Save.Clear();
                // Runs only with two or more builds called. Each build is copied into
                // buildsCalled_Save before its own RemoveToHistory runs, then one red message
                // follows the whole pass.
                foreach (var item in VirtualBuild.buildsCalled)
                {
                    VirtualBuild.buildsCalled_Save.Add(item);
                    item.RemoveToHistory();
                }
                AffSentence("etransf", MSGcolor.red);
            }
        }
}
}
