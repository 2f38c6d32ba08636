/*
 * Fills a folder window with file entries for its folder type and then shows them, either all at
 * once or one at a time through a coroutine. Initialisation hides the template entry and links the
 * folder. GenerateInsideFiles then reuses or clones entries, and DisplayFiles reveals them.
 * DisplayFiles and AppearFile share indexAppear as the reveal position.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace IFSCL.Programs
{
    public class FFolderPrefab : FContentPrefab
    {
        public GameObject filePrefab;
        public PrgFolder actionLink;
        public List<FolderFile> listeFiles = new List<FolderFile>();
        public int indexAppear = 0; 
        public int indexInList = 0;
        Coroutine AppearFileCC;
        public string GetFolderType() {
            if(actionLink != null) return actionLink.folderType.ToString();
            return "noType";
        }
		
		/// <summary>
		/// Each entry is reset first. Each name then fills the first entry with an empty
		/// onClickTarget, and a clone of the template is made only when none is free. For example,
		/// 3 entries and 5 names leads to 2 clones.
		/// </summary>
		public void GenerateInsideFiles(FolderType _folderType){
		    UnityEngine.Debug.Log("FFOLDER/ GenerateInsideFiles "+_folderType.ToString());
		    List<string> myFiles=IFSCL.DesktopFolderDB.GetFilesByFolderType(_folderType);
		    foreach(FolderFile file in listeFiles){
		        file.RAZ();
		    }
		    for(int i = 0 ; i < myFiles.Count ; i++)
		    {
                bool _doNeedInstantiate=true;
		        foreach(FolderFile file in listeFiles){
		            
		            if(file.onClickTarget == "")
		            {
		                file.Setup(myFiles[i]);
 		                _doNeedInstantiate=false;
		                break;
		            }
		        }
		        if(_doNeedInstantiate == true)
		        {
		            GameObject preInstantiate = Instantiate(filePrefab,filePrefab.transform.parent.transform);
		            FolderFile fileNew = preInstantiate.GetComponent<FolderFile>();
	                listeFiles.Add(fileNew);
			        fileNew.Setup(myFiles[i]);
		        }
		    }	  
		    ReorderFile();
		}  
		
		/// <summary>
		/// Each reveal waits one delay first, so even the first file appears after the delay. A
		/// restart ends the loop early.
		/// </summary>
		public IEnumerator AppearFile(float delay){
		    while(indexAppear < listeFiles.Count)
		    {
		        yield return new WaitForSeconds(delay);
		        if(RAZ.restarting) yield break;
		        if(indexAppear >= listeFiles.Count) {
		            if(AppearFileCC!=null) StopCoroutine(AppearFileCC);
		        }
		        else
		        {     
		            PlayOneShot(BanqueSonore.instance.data.filesJ_fileAppear);
		            listeFiles[indexAppear].Appear(false);   
		            indexAppear= indexAppear + 1;
		      	}
		     }
		}
		
		public void ReorderFile(){
		    // Entries are sorted by GameObject name, and moving each one to the last sibling makes
		    // the on-screen order match the list.
		    listeFiles=listeFiles.OrderBy(o=> o.name).ToList();
		    foreach(FolderFile file in listeFiles){
		        file.transform.SetAsLastSibling();
		    }
		} 
		
		public void DisplayFiles(bool direct){
		    UnityEngine.Debug.Log("FFOLDER/ DisplayFiles");
		    if(AppearFileCC!=null){
		        StopCoroutine(AppearFileCC);
		    }
		    // Starting again from zero makes a delayed display replay the reveal from the first
		    // file.
		    indexAppear=(0);
		    if(direct){
		        foreach(FolderFile file in listeFiles){
		            file.Appear(true);
		        }
		    }
		    else
		    {
		    AppearFileCC = StartCoroutine(AppearFile(0.2f));
		   }
		} 
		
		public void Initialisation(PrgFolder _action){
		    filePrefab.SetActive(false);
		    actionLink=_action;
		}
	}
}
