using UnityEngine;
using System.Linq;
using IFSCL.UI;

namespace IFSCL.UI
{
    [System.Serializable] //Une classe contenue par un object
    public class ReadmeCatREF
    {

        [SerializeField]
        public ReadmeCat cat;
        public ReadmeType catType = ReadmeType.NONE;
        [HideInInspector]
        public float scrollY = 1f; //utilisé par la fenetre readme pour revenir au même endroit d'un affichage a l'autre.
        public bool visible = true;
        public ReadmeCat[] catShortcuts = new ReadmeCat[0];

        [HideInInspector]
        public bool highlighted = false; //lorsque l'on debloque/active une category pour la premiere fois
        public bool hasPic;


        //Appelée par le Jeu pour debloquer un nouveau readme
        public void Setup(ReadmeCat _cat)
        {

#if UNITY_EDITOR
            Debug.Log("DOHighlight " + _cat.ToString());
#endif

            cat = _cat;
            highlighted = false;
            visible = true;
        }


        public void Hide()
        {
            visible = false;
        }

        //Retourne le nom de la categorie pour le bouton
        public string GetTranslatedName()
        {
            if(cat!=ReadmeCat.none)
                return MSG.GetReadme_Struct(cat.ToString());
            else
                return "- missingReadmeName -";
        }


        public Color GetGUIColor() {
            if(cat.ToString().Contains("none") || MSG.GetReadme_Struct(cat.ToString())=="" || MSG.GetReadme_Struct(cat.ToString()) == null)
                return Color.red;
            else
                return Color.white;
        }

        //Clear Last Highlight session
        public static void Raz_FromRestart()
        {
            foreach (ReadmeCatREF item in ReadmeConfigList.listeLoaded.content)
            {
                item.highlighted = false;
                item.visible = true;
            }
        }

        //Highlight and showup visible
        public static void DoHighlight(ReadmeCat readmeCat)
        {
            foreach (ReadmeCatREF item in ReadmeConfigList.listeLoaded.content.Where(_mo => _mo.cat == readmeCat))
            {
                item.Highlight();
            }

        }

    

        //Return object
        public static ReadmeCatREF GetByEnum(ReadmeCat _enum)
        {
            return ReadmeConfigList.GetREF(_enum);
        }

        //Ok lu readmeCat
        public void UnHighlight()
        {
            if (highlighted)
                Debug.Log("UNHIGHLIGHT tutorial category " + cat.ToString());

            highlighted = false;
            ReadmeCategoryM_Btn.UpdateALL();
            SideNotifManager.instance.OnCatUnHighlight(cat);
        }

        //Ok lu readmeCat
        public static void DoUnHighlight(ReadmeCat readmeCat)
        {
            foreach (ReadmeCatREF item in ReadmeConfigList.listeLoaded.content.Where(_mo => _mo.cat == readmeCat))
            {
                item.UnHighlight();
            }
        }

        public void Highlight()
        {
            visible = true;
            highlighted = true;
            ReadmeCategoryM_Btn.UpdateALL();
        }

        public bool IsHighlighted()
        {
            return highlighted;
        }

        public bool IsVisible()
        {
            return visible;
        }

    }

}
