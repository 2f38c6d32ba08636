namespace QuaveTix.FeedbackOverDiscord.Scripts.Extentions
{
	public static class StringExtentions
	{
		/// <summary>
		/// Keeps at most maxLength characters from the start, with no ellipsis added. Null and
		/// empty strings are returned unchanged.
		/// </summary>
		public static string Truncate(this string value, int maxLength)
		{
			if (string.IsNullOrEmpty(value)) return value;
			return value.Length > maxLength ? value.Substring(0, maxLength) : value;
		}

		/// <summary>
		/// Keeps at most 256 characters, the longest embed title or field name.
		/// </summary>
		public static string Truncate(this string value)
		{
			return value.Truncate(256);
		}
	}
}
