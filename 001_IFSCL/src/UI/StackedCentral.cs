/*
 * Holds a central notification's title, secondary text and extra arguments in read-only fields.
 */
using UnityEngine;

namespace IFSCL.UI
{
	public class StackedCentral
	{
		public StackedCentral(string _titleTxt, string _secondaryTxt, params object[] _args)
		{
			this.title = _titleTxt;
			this.secondaryTxt = _secondaryTxt;
			this.args = _args;
        }

		public readonly string title;
		
		public readonly string secondaryTxt;
		
		public readonly object[] args;
	}
}
