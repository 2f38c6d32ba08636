/*
 * Builds entries for a scrolling legend list. Each public method loads an object from
 * GameSceneData with a fixed string key, clones it with Instantiate, hands its two string
 * arguments to one LegendBloc method, and attaches the clone under contentToScroll. The methods
 * differ only in which GameSceneData loader they call, the key they pass, and which LegendBloc
 * setter receives a and b. No method keeps or returns the clone, so afterwards the entry can only
 * be reached as a child of contentToScroll. Nothing is cleared or checked for duplicates, so every
 * call adds one more entry.
 */
using UnityEngine;
using UnityEngine.UI;
using IFSCL;

namespace IFSCL.Programs
{
    public partial class FLegendPrefab
    {
        /// <summary>
        /// The load result is cast with "as", so anything that is not a GameObject becomes null and
        /// Instantiate throws. The object must also carry a LegendBloc, or GetComponent returns
        /// null and the next call throws a NullReferenceException.
        /// </summary>
        public void CreateCaptorLegendBloc(string a, string b)
        {
            // Values are set before parenting, so the entry is already filled in when it joins the
            // list.
            GameObject bloc = GameObject.Instantiate(GameSceneData.__BB_OBFUSCATOR_30("capteur") as GameObject);
            bloc.GetComponent<LegendBloc>().__BB_OBFUSCATOR_65(a, b);
            // The one-argument SetParent keeps world position, rotation and scale. The entry's
            // local values are recomputed against contentToScroll's transform.
            bloc.transform.SetParent(contentToScroll);
        }

        public void CreateFeedLibraryLegendBloc(string a, string b)
        {
            // Both the loader and the key are fixed in this line, so a renamed asset means editing
            // the call here.
            GameObject bloc = GameObject.Instantiate(GameSceneData.ResourcesLoadReplacement("feedlibrary") as GameObject);
            bloc.GetComponent<LegendBloc>().__BB_OBFUSCATOR_21(a, b);
            // A reparented transform goes last among contentToScroll's children, so entries keep
            // the order in which the Create methods are called.
            bloc.transform.SetParent(contentToScroll);
        }

        public void CreateSeparatorLegendBloc(string a, string b)
        {
            // Which GameSceneData loader a method uses is fixed per method and never chosen at run
            // time.
            GameObject bloc = GameObject.Instantiate(GameSceneData.__BB_OBFUSCATOR_22(": ") as GameObject);
            bloc.GetComponent<LegendBloc>().__BB_OBFUSCATOR_80(a, b);
            bloc.transform.SetParent(contentToScroll);
        }

        public void CreateMegaraLegendBloc(string a, string b)
        {
            GameObject bloc = GameObject.Instantiate(GameSceneData.__BB_OBFUSCATOR_37("MEGARA") as GameObject);
            bloc.GetComponent<LegendBloc>().__BB_OBFUSCATOR_76(a, b);
            bloc.transform.SetParent(contentToScroll);
        }

        public void CreateAerialPathsLegendBloc(string a, string b)
        {
            GameObject bloc = GameObject.Instantiate(GameSceneData.__BB_OBFUSCATOR_22("TAGGING: AERIAN PATHS - PER GRAPH: ") as GameObject);
            bloc.GetComponent<LegendBloc>().__BB_OBFUSCATOR_47(a, b);
            bloc.transform.SetParent(contentToScroll);
        }

        public void CreateNoLegendBloc(string a, string b)
        {
            GameObject bloc = GameObject.Instantiate(GameSceneData.__BB_OBFUSCATOR_37("no") as GameObject);
            bloc.GetComponent<LegendBloc>().__BB_OBFUSCATOR_79(a, b);
            bloc.transform.SetParent(contentToScroll);
        }

        public void CreateStayLegendBloc(string a, string b)
        {
            // The key is passed exactly as written, leading > characters included, with no
            // trimming.
            GameObject bloc = GameObject.Instantiate(GameSceneData.__BB_OBFUSCATOR_30(">>>>>>>>>STAY ON LYOKO") as GameObject);
            bloc.GetComponent<LegendBloc>().__BB_OBFUSCATOR_28(a, b);
            bloc.transform.SetParent(contentToScroll);
        }

        public void CreateEventSystemLegendBloc(string a, string b)
        {
            GameObject bloc = GameObject.Instantiate(GameSceneData.__BB_OBFUSCATOR_82("EventSystem") as GameObject);
            // If this setter throws, the clone already exists in the scene but never gets
            // parented, because SetParent comes after it.
            bloc.GetComponent<LegendBloc>().__BB_OBFUSCATOR_18(a, b);
            bloc.transform.SetParent(contentToScroll);
        }

        public void CreateStaticLegendBloc(string a, string b)
        {
            GameObject bloc = GameObject.Instantiate(GameSceneData.__BB_OBFUSCATOR_42("static") as GameObject);
            bloc.GetComponent<LegendBloc>().__BB_OBFUSCATOR_49(a, b);
            bloc.transform.SetParent(contentToScroll);
        }

        public void CreateCallVideoLegendBloc(string a, string b)
        {
            GameObject bloc = GameObject.Instantiate(GameSceneData.__BB_OBFUSCATOR_22("CallVideo") as GameObject);
            bloc.GetComponent<LegendBloc>().__BB_OBFUSCATOR_29(a, b);
            bloc.transform.SetParent(contentToScroll);
        }

        /// <summary>
        /// Same steps as the other Create methods. The entry is still built and parented whatever
        /// the load returns, as long as the result is a GameObject carrying LegendBloc.
        /// </summary>
        public void CreateEmptyLegendBloc(string a, string b)
        {
            GameObject bloc = GameObject.Instantiate(GameSceneData.ResourcesLoadReplacement("") as GameObject);
            bloc.GetComponent<LegendBloc>().__BB_OBFUSCATOR_30(a, b);
            bloc.transform.SetParent(contentToScroll);
        }

        public void CreateLanguageLegendBloc(string a, string b)
        {
            GameObject bloc = GameObject.Instantiate(GameSceneData.ResourcesLoadReplacement("en") as GameObject);
            // a and b reach the setter unchanged and are not checked for null or empty here, so
            // any such rule has to live in LegendBloc.
            bloc.GetComponent<LegendBloc>().__BB_OBFUSCATOR_14(a, b);
            bloc.transform.SetParent(contentToScroll);
        }

        public void CreateSectorErrorLegendBloc(string a, string b)
        {
            // The trailing space in the key is kept, and the loader receives the string exactly as
            // written.
            GameObject bloc = GameObject.Instantiate(GameSceneData.__BB_OBFUSCATOR_37("Error on changing sector for ") as GameObject);
            bloc.GetComponent<LegendBloc>().__BB_OBFUSCATOR_73(a, b);
            bloc.transform.SetParent(contentToScroll);
        }

        public void CreateInventoryLegendBloc(string a, string b)
        {
            GameObject bloc = GameObject.Instantiate(GameSceneData.__BB_OBFUSCATOR_28("possessedItems_B - hadInventoryItemInstance ") as GameObject);
            bloc.GetComponent<LegendBloc>().__BB_OBFUSCATOR_84(a, b);
            bloc.transform.SetParent(contentToScroll);
        }

        public void CreateRefreshRateLegendBloc(string a, string b)
        {
            GameObject bloc = GameObject.Instantiate(GameSceneData.__BB_OBFUSCATOR_22("ResolutionRefreshRate") as GameObject);
            bloc.GetComponent<LegendBloc>().__BB_OBFUSCATOR_77(a, b);
            bloc.transform.SetParent(contentToScroll);
        }

        public void CreateColorLegendBloc(string a, string b)
        {
            GameObject bloc = GameObject.Instantiate(GameSceneData.__BB_OBFUSCATOR_37("_Color") as GameObject);
            bloc.GetComponent<LegendBloc>().__BB_OBFUSCATOR_63(a, b);
            bloc.transform.SetParent(contentToScroll);
        }

        public void CreateReplikaLegendBloc(string a, string b)
        {
            GameObject bloc = GameObject.Instantiate(GameSceneData.__BB_OBFUSCATOR_28("replika") as GameObject);
            bloc.GetComponent<LegendBloc>().__BB_OBFUSCATOR_35(a, b);
            bloc.transform.SetParent(contentToScroll);
        }

        public void CreateNoneLegendBloc(string a, string b)
        {
            GameObject bloc = GameObject.Instantiate(GameSceneData.__BB_OBFUSCATOR_30("none") as GameObject);
            bloc.GetComponent<LegendBloc>().__BB_OBFUSCATOR_37(a, b);
            bloc.transform.SetParent(contentToScroll);
        }

        public void CreateNavSkidLinkLegendBloc(string a, string b)
        {
            GameObject bloc = GameObject.Instantiate(GameSceneData.__BB_OBFUSCATOR_42("link of navskidvmap ") as GameObject);
            bloc.GetComponent<LegendBloc>().__BB_OBFUSCATOR_59(a, b);
            bloc.transform.SetParent(contentToScroll);
        }

        public void CreateTimerLegendBloc(string a, string b)
        {
            // The argument is passed through unchanged. Its braces are not formatted here.
            GameObject bloc = GameObject.Instantiate(GameSceneData.__BB_OBFUSCATOR_22("<mspace=.45em>{0:0}</mspace>:<mspace=.45em>{1:00}</mspace>:<size=80%><mspace=.45em>{2:00}</mspace></size>") as GameObject);
            // Receives a and b as plain strings, with no number formatting applied on this side.
            bloc.GetComponent<LegendBloc>().__BB_OBFUSCATOR_67(a, b);
            bloc.transform.SetParent(contentToScroll);
        }

        public void CreateLostLegendBloc(string a, string b)
        {
            GameObject bloc = GameObject.Instantiate(GameSceneData.ResourcesLoadReplacement("lgPerdu") as GameObject);
            // Same setter as CreateNoneLegendBloc, but a different key and loader, so only the
            // loaded object tells the two apart.
            bloc.GetComponent<LegendBloc>().__BB_OBFUSCATOR_37(a, b);
            bloc.transform.SetParent(contentToScroll);
        }

        public void CreateCommentLegendBloc(string a, string b)
        {
            // Keys that carry rich-text tags are passed unchanged, with no escaping before the
            // lookup.
            GameObject bloc = GameObject.Instantiate(GameSceneData.__BB_OBFUSCATOR_28("<color=#82AFD9>// ") as GameObject);
            bloc.GetComponent<LegendBloc>().__BB_OBFUSCATOR_23(a, b);
            bloc.transform.SetParent(contentToScroll);
        }

        public void CreateReplikaAltLegendBloc(string a, string b)
        {
            GameObject bloc = GameObject.Instantiate(GameSceneData.__BB_OBFUSCATOR_30("replika") as GameObject);
            bloc.GetComponent<LegendBloc>().__BB_OBFUSCATOR_66(a, b);
            bloc.transform.SetParent(contentToScroll);
        }

        public void CreateDamagedLegendBloc(string a, string b)
        {
            GameObject bloc = GameObject.Instantiate(GameSceneData.__BB_OBFUSCATOR_37("Damaged") as GameObject);
            bloc.GetComponent<LegendBloc>().__BB_OBFUSCATOR_60(a, b);
            bloc.transform.SetParent(contentToScroll);
        }

        public void CreateNetworkLegendBloc(string a, string b)
        {
            GameObject bloc = GameObject.Instantiate(GameSceneData.__BB_OBFUSCATOR_28("reseau") as GameObject);
            // Same setter as CreateNavSkidLinkLegendBloc, reached through a different loader and
            // key.
            bloc.GetComponent<LegendBloc>().__BB_OBFUSCATOR_59(a, b);
            bloc.transform.SetParent(contentToScroll);
        }

        public void CreateEmptyAltLegendBloc(string a, string b)
        {
            // Same steps as the other Create methods, so the same GameObject and LegendBloc
            // requirements apply.
            GameObject bloc = GameObject.Instantiate(GameSceneData.__BB_OBFUSCATOR_82("") as GameObject);
            bloc.GetComponent<LegendBloc>().__BB_OBFUSCATOR_29(a, b);
            bloc.transform.SetParent(contentToScroll);
        }

        public void CreateRandomLocationLegendBloc(string a, string b)
        {
            GameObject bloc = GameObject.Instantiate(GameSceneData.__BB_OBFUSCATOR_82(" SetRandomLocation: ") as GameObject);
            bloc.GetComponent<LegendBloc>().__BB_OBFUSCATOR_0(a, b);
            bloc.transform.SetParent(contentToScroll);
        }

        public void CreatePromptLegendBloc(string a, string b)
        {
            GameObject bloc = GameObject.Instantiate(GameSceneData.ResourcesLoadReplacement("<color=grey>> ") as GameObject);
            // Loads through ResourcesLoadReplacement, yet fills the entry with the same setter as
            // CreateAerialPathsLegendBloc.
            bloc.GetComponent<LegendBloc>().__BB_OBFUSCATOR_47(a, b);
            bloc.transform.SetParent(contentToScroll);
        }

        public void CreateDissolveLegendBloc(string a, string b)
        {
            GameObject bloc = GameObject.Instantiate(GameSceneData.ResourcesLoadReplacement("_DissolveFresnel") as GameObject);
            // The key is handed to ResourcesLoadReplacement as is, and the result must still be a
            // GameObject for the cast to succeed.
            bloc.GetComponent<LegendBloc>().__BB_OBFUSCATOR_76(a, b);
            bloc.transform.SetParent(contentToScroll);
        }

        public void CreateKankrelatLegendBloc(string a, string b)
        {
            GameObject bloc = GameObject.Instantiate(GameSceneData.__BB_OBFUSCATOR_82("kankrelat") as GameObject);
            bloc.GetComponent<LegendBloc>().__BB_OBFUSCATOR_12(a, b);
            // If contentToScroll is null when this runs, SetParent(null) leaves the clone at the
            // scene root instead of in the list.
            bloc.transform.SetParent(contentToScroll);
        }

        public void CreateIssuesLegendBloc(string a, string b)
        {
            GameObject bloc = GameObject.Instantiate(GameSceneData.ResourcesLoadReplacement("Generate issues on ") as GameObject);
            // Like every Create method, this returns nothing, so callers cannot tell whether an
            // entry was actually added except by the exception on failure.
            bloc.GetComponent<LegendBloc>().__BB_OBFUSCATOR_26(a, b);
            bloc.transform.SetParent(contentToScroll);
        }

        public void CreateTooltipsLegendBloc(string a, string b)
        {
            GameObject bloc = GameObject.Instantiate(GameSceneData.__BB_OBFUSCATOR_30("customGameTooltips") as GameObject);
            bloc.GetComponent<LegendBloc>().__BB_OBFUSCATOR_49(a, b);
            bloc.transform.SetParent(contentToScroll);
        }

        public void CreateParenthesisLegendBloc(string a, string b)
        {
            GameObject bloc = GameObject.Instantiate(GameSceneData.__BB_OBFUSCATOR_30(")") as GameObject);
            // Same setter as CreateNoLegendBloc, with a different key.
            bloc.GetComponent<LegendBloc>().__BB_OBFUSCATOR_79(a, b);
            bloc.transform.SetParent(contentToScroll);
        }

        public void CreateCamManagerLegendBloc(string a, string b)
        {
            GameObject bloc = GameObject.Instantiate(GameSceneData.__BB_OBFUSCATOR_28("no implementation of OnLinkedPrgOpens for this camManager") as GameObject);
            bloc.GetComponent<LegendBloc>().__BB_OBFUSCATOR_34(a, b);
            bloc.transform.SetParent(contentToScroll);
        }

        public void CreateTaldalorLegendBloc(string a, string b)
        {
            GameObject bloc = GameObject.Instantiate(GameSceneData.__BB_OBFUSCATOR_28("taldalor") as GameObject);
            bloc.GetComponent<LegendBloc>().__BB_OBFUSCATOR_0(a, b);
            bloc.transform.SetParent(contentToScroll);
        }

        public void CreateIncorrectValueLegendBloc(string a, string b)
        {
            GameObject bloc = GameObject.Instantiate(GameSceneData.__BB_OBFUSCATOR_22("incorrectValue") as GameObject);
            bloc.GetComponent<LegendBloc>().__BB_OBFUSCATOR_85(a, b);
            bloc.transform.SetParent(contentToScroll);
        }

        public void CreateColonLegendBloc(string a, string b)
        {
            GameObject bloc = GameObject.Instantiate(GameSceneData.__BB_OBFUSCATOR_42(" :") as GameObject);
            // Takes the same SetValues path as the generic CreateLegendBloc, differing only in the
            // object it loads.
            bloc.GetComponent<LegendBloc>().SetValues(a, b);
            bloc.transform.SetParent(contentToScroll);
        }

        public void CreateDestroyEventLegendBloc(string a, string b)
        {
            GameObject bloc = GameObject.Instantiate(GameSceneData.__BB_OBFUSCATOR_28("Destroy gameEvent ") as GameObject);
            // The clone keeps the name Instantiate gives it, the source name with "(Clone)"
            // appended, and nothing here renames it, so entries from the same method share one
            // name in the hierarchy.
            bloc.GetComponent<LegendBloc>().__BB_OBFUSCATOR_9(a, b);
            bloc.transform.SetParent(contentToScroll);
        }

        public void CreateColorEndLegendBloc(string a, string b)
        {
            GameObject bloc = GameObject.Instantiate(GameSceneData.__BB_OBFUSCATOR_82("</color>") as GameObject);
            bloc.GetComponent<LegendBloc>().__BB_OBFUSCATOR_82(a, b);
            bloc.transform.SetParent(contentToScroll);
        }

        public void CreateSuperSonarLegendBloc(string a, string b)
        {
            GameObject bloc = GameObject.Instantiate(GameSceneData.__BB_OBFUSCATOR_28("supersonar") as GameObject);
            bloc.GetComponent<LegendBloc>().__BB_OBFUSCATOR_55(a, b);
            bloc.transform.SetParent(contentToScroll);
        }

        public void CreateAutoTowerLegendBloc(string a, string b)
        {
            GameObject bloc = GameObject.Instantiate(GameSceneData.__BB_OBFUSCATOR_82("To_Sector_AutoTower") as GameObject);
            bloc.GetComponent<LegendBloc>().__BB_OBFUSCATOR_68(a, b);
            bloc.transform.SetParent(contentToScroll);
        }

        public void CreateOpenLegendBloc(string a, string b)
        {
            GameObject bloc = GameObject.Instantiate(GameSceneData.__BB_OBFUSCATOR_30("open") as GameObject);
            bloc.GetComponent<LegendBloc>().__BB_OBFUSCATOR_64(a, b);
            bloc.transform.SetParent(contentToScroll);
        }

        public void CreateDecryptLegendBloc(string a, string b)
        {
            GameObject bloc = GameObject.Instantiate(GameSceneData.__BB_OBFUSCATOR_28("decryptIncomplete") as GameObject);
            bloc.GetComponent<LegendBloc>().__BB_OBFUSCATOR_61(a, b);
            bloc.transform.SetParent(contentToScroll);
        }

        public void CreateBlueLegendBloc(string a, string b)
        {
            GameObject bloc = GameObject.Instantiate(GameSceneData.__BB_OBFUSCATOR_42("bleu") as GameObject);
            // A new kind of entry follows the same three steps as this one: load and clone, fill
            // with a and b, then parent under contentToScroll.
            bloc.GetComponent<LegendBloc>().__BB_OBFUSCATOR_82(a, b);
            bloc.transform.SetParent(contentToScroll);
        }
    }
}
