/*
 * Getters for three strings, a Sprite, an int and a read-once flag.
 */
using UnityEngine;

namespace IFSCL
{
	public interface ISequenceFile
	{
		string GetIdentifiant();

		Sprite GetItemSprite();

		string GetNom();

		string GetDescr();

		int GetEnum();

		bool IsReadOnce();
	}
}
