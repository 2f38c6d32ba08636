/*
 * Defines a program whose window setup binds it to an FReboursPrefab component on the window's
 * GameObject. Every initialisation entry point first runs the shared ProgramsF setup through
 * base.Initialisation. It then looks up the FReboursPrefab on the same GameObject as the given
 * FContentPrefab and stores it in graph. The graph field is the only state this class adds; it
 * stays null until one of these methods runs, and each later call replaces it. The constructor
 * only forwards its arguments to ProgramsF, so an instance needs an initialisation call before
 * graph is usable.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace IFSCL.Programs
{
    public class PrgRebours : ProgramsF
    {
        /// <summary>
        /// Holds the FReboursPrefab found beside the window content. It is null before any
        /// initialisation method runs, and also after one runs if that GameObject carries no
        /// FReboursPrefab, so readers should check it before use.
        /// </summary>
        public FReboursPrefab graph;

        #region INIT
        /// <summary>
        /// Performs the same two steps as Initialisation: the shared ProgramsF setup, then the
        /// component lookup into graph.
        /// </summary>
        public virtual void InitialisationAlt38(FContentPrefab fenetreGameObject)
        {
            // Calls ProgramsF's Initialisation directly rather than through virtual dispatch, so a
            // subclass that overrides Initialisation does not change what this method does.
            base.Initialisation(fenetreGameObject);
            // GetComponent searches only the GameObject of fenetreGameObject, not its children or
            // parents. Because the lookup runs after the base setup, it sees that object as the
            // setup left it.
            graph = fenetreGameObject.gameObject.GetComponent<FReboursPrefab>();
        }

        /// <summary>
        /// Being virtual, this entry point can be overridden on its own in a subclass without
        /// affecting Initialisation or any other Alt method.
        /// </summary>
        public virtual void InitialisationAlt34(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            graph = fenetreGameObject.gameObject.GetComponent<FReboursPrefab>();
        }

        public virtual void InitialisationAlt40(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            graph = fenetreGameObject.gameObject.GetComponent<FReboursPrefab>();
        }

        public virtual void InitialisationAlt22(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            graph = fenetreGameObject.gameObject.GetComponent<FReboursPrefab>();
        }

        public virtual void InitialisationAlt26(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            graph = fenetreGameObject.gameObject.GetComponent<FReboursPrefab>();
        }

        public virtual void InitialisationAlt3(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            graph = fenetreGameObject.gameObject.GetComponent<FReboursPrefab>();
        }

        public virtual void InitialisationAlt5(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            graph = fenetreGameObject.gameObject.GetComponent<FReboursPrefab>();
        }

        public virtual void InitialisationAlt31(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            graph = fenetreGameObject.gameObject.GetComponent<FReboursPrefab>();
        }

        public virtual void InitialisationAlt36(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            graph = fenetreGameObject.gameObject.GetComponent<FReboursPrefab>();
        }

        /// <summary>
        /// This override is what ProgramsF callers reach through virtual dispatch; each Alt method
        /// in this class has the same body.
        /// </summary>
        public override void Initialisation(FContentPrefab fenetreGameObject)
        {
            // The base setup comes first. With a null fenetreGameObject, the next line's access to
            // fenetreGameObject.gameObject throws, unless the base call has already failed.
            base.Initialisation(fenetreGameObject);
            // Each call replaces graph, so running initialisation again with another window
            // rebinds the program to that window's FReboursPrefab and drops the earlier reference.
            graph = fenetreGameObject.gameObject.GetComponent<FReboursPrefab>();
        }

        public virtual void InitialisationAlt30(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            graph = fenetreGameObject.gameObject.GetComponent<FReboursPrefab>();
        }

        public virtual void InitialisationAlt0(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            graph = fenetreGameObject.gameObject.GetComponent<FReboursPrefab>();
        }

        /// <summary>
        /// Because this method is public, any caller holding a PrgRebours can rerun setup through
        /// it at any time, with the same effect on graph as calling Initialisation.
        /// </summary>
        public virtual void InitialisationAlt46(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            graph = fenetreGameObject.gameObject.GetComponent<FReboursPrefab>();
        }

        public virtual void InitialisationAlt19(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            graph = fenetreGameObject.gameObject.GetComponent<FReboursPrefab>();
        }

        public virtual void InitialisationAlt43(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            graph = fenetreGameObject.gameObject.GetComponent<FReboursPrefab>();
        }

        public virtual void InitialisationAlt18(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            graph = fenetreGameObject.gameObject.GetComponent<FReboursPrefab>();
        }

        public virtual void InitialisationAlt27(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            graph = fenetreGameObject.gameObject.GetComponent<FReboursPrefab>();
        }

        public virtual void InitialisationAlt42(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            graph = fenetreGameObject.gameObject.GetComponent<FReboursPrefab>();
        }

        public virtual void InitialisationAlt29(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            graph = fenetreGameObject.gameObject.GetComponent<FReboursPrefab>();
        }

        public virtual void InitialisationAlt7(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            graph = fenetreGameObject.gameObject.GetComponent<FReboursPrefab>();
        }

        public virtual void InitialisationAlt10(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            graph = fenetreGameObject.gameObject.GetComponent<FReboursPrefab>();
        }

        /// <summary>
        /// Keeps the base-then-lookup order that every initialisation method in this class follows.
        /// </summary>
        public virtual void InitialisationAlt44(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            graph = fenetreGameObject.gameObject.GetComponent<FReboursPrefab>();
        }

        public virtual void InitialisationAlt4(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            graph = fenetreGameObject.gameObject.GetComponent<FReboursPrefab>();
        }

        public virtual void InitialisationAlt25(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            graph = fenetreGameObject.gameObject.GetComponent<FReboursPrefab>();
        }

        public virtual void InitialisationAlt11(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            graph = fenetreGameObject.gameObject.GetComponent<FReboursPrefab>();
        }

        public virtual void InitialisationAlt12(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            graph = fenetreGameObject.gameObject.GetComponent<FReboursPrefab>();
        }

        public virtual void InitialisationAlt37(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            // The FReboursPrefab must sit on the very GameObject that holds the FContentPrefab for
            // graph to end up non-null.
            graph = fenetreGameObject.gameObject.GetComponent<FReboursPrefab>();
        }

        public virtual void InitialisationAlt33(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            graph = fenetreGameObject.gameObject.GetComponent<FReboursPrefab>();
        }

        public virtual void InitialisationAlt28(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            graph = fenetreGameObject.gameObject.GetComponent<FReboursPrefab>();
        }

        public virtual void InitialisationAlt45(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            graph = fenetreGameObject.gameObject.GetComponent<FReboursPrefab>();
        }

        public virtual void InitialisationAlt35(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            graph = fenetreGameObject.gameObject.GetComponent<FReboursPrefab>();
        }

        public virtual void InitialisationAlt9(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            graph = fenetreGameObject.gameObject.GetComponent<FReboursPrefab>();
        }

        public virtual void InitialisationAlt16(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            graph = fenetreGameObject.gameObject.GetComponent<FReboursPrefab>();
        }

        public virtual void InitialisationAlt47(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            // Within this class, graph is written only by these initialisation methods, each
            // assigning the lookup result right after the base call.
            graph = fenetreGameObject.gameObject.GetComponent<FReboursPrefab>();
        }

        public virtual void InitialisationAlt14(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            graph = fenetreGameObject.gameObject.GetComponent<FReboursPrefab>();
        }

        public virtual void InitialisationAlt17(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            graph = fenetreGameObject.gameObject.GetComponent<FReboursPrefab>();
        }

        public virtual void InitialisationAlt20(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            graph = fenetreGameObject.gameObject.GetComponent<FReboursPrefab>();
        }

        /// <summary>
        /// Forwards args unchanged to ProgramsF; when called with no arguments, args is an empty
        /// array, not null. graph is not set here, so it stays null until an initialisation method
        /// runs.
        /// </summary>
        public PrgRebours(params object[] args) : base(args)
        {
        }

        /// <summary>
        /// Although declared after the constructor, this method behaves like the other Alt methods:
        /// base setup, then graph from the same GameObject.
        /// </summary>
        public virtual void InitialisationAlt6(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            graph = fenetreGameObject.gameObject.GetComponent<FReboursPrefab>();
        }

        public virtual void InitialisationAlt8(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            graph = fenetreGameObject.gameObject.GetComponent<FReboursPrefab>();
        }

        public virtual void InitialisationAlt41(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            graph = fenetreGameObject.gameObject.GetComponent<FReboursPrefab>();
        }

        public virtual void InitialisationAlt21(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            graph = fenetreGameObject.gameObject.GetComponent<FReboursPrefab>();
        }

        public virtual void InitialisationAlt23(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            graph = fenetreGameObject.gameObject.GetComponent<FReboursPrefab>();
        }

        public virtual void InitialisationAlt15(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            graph = fenetreGameObject.gameObject.GetComponent<FReboursPrefab>();
        }

        public virtual void InitialisationAlt24(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            // A missing FReboursPrefab does not throw here: GetComponent returns null, and graph
            // is set to null, overwriting any earlier value.
            graph = fenetreGameObject.gameObject.GetComponent<FReboursPrefab>();
        }

        public virtual void InitialisationAlt13(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            graph = fenetreGameObject.gameObject.GetComponent<FReboursPrefab>();
        }

        public virtual void InitialisationAlt2(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            graph = fenetreGameObject.gameObject.GetComponent<FReboursPrefab>();
        }

        public virtual void InitialisationAlt1(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            graph = fenetreGameObject.gameObject.GetComponent<FReboursPrefab>();
        }

        public virtual void InitialisationAlt32(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            graph = fenetreGameObject.gameObject.GetComponent<FReboursPrefab>();
        }

        /// <summary>
        /// Like every other entry point, this one returns nothing, so a caller learns whether the
        /// FReboursPrefab was found only by reading graph afterwards.
        /// </summary>
        public virtual void InitialisationAlt39(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            graph = fenetreGameObject.gameObject.GetComponent<FReboursPrefab>();
        }
        #endregion
    }
}
