/*
 * A static registry of file references, unique by name. Create returns the existing entry for a
 * name, ignoring the passed type and UUID. Otherwise it builds a new one, whose private
 * constructor appends it to the list. GetByUUID returns the first match, or null if none is found.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace IFSCL
{
public class FolderFileREF
{
	private static readonly List<FolderFileREF> liste = new List<FolderFileREF>();
	
	public string nom;
	public DesktopFileType fileType;
	public string UUID;
	public bool needsReading;
	public bool cyphered = true;
	
	public static FolderFileREF Create(string _nom, DesktopFileType _fileType, string _UUID)
	{
		try
		{
			foreach(FolderFileREF fileRef in liste.Where(fileRef => fileRef.nom == _nom))
			{
				return fileRef;
			}
			
			new FolderFileREF(_nom, _fileType, _UUID);
			return liste.LastOrDefault();

		}catch (Exception e)
		{
			Debug.LogError("error creating FolderFileREF "  + e);
			return null;
		}
		
	}
	
	private FolderFileREF(string _nom, DesktopFileType _fileType, string _UUID)
	{
		nom = _nom; 
		fileType = _fileType;
		UUID = _UUID;
		liste.Add(this);
	}
	
	public static FolderFileREF GetByUUID(string _uuid)
	{
		return  liste.FirstOrDefault(x => x.UUID == _uuid);

	}
	
}

}
