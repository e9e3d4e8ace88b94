/*
 * A class attribute that carries help text tagged with a code, plus optional tags and url;
 * AllowMultiple lets a class hold several, as the "en"/"es" pairs here show.
 */
using System;

namespace GameFlow
{
	[AttributeUsage(AttributeTargets.Class, AllowMultiple=true)]
	public sealed class Help : Attribute
	{
		/// <summary>
		/// With the shorter constructors, tags and url stay null.
		/// </summary>
		public Help(string code, string text)
		{
			this.code = code;
			this.text = text;
			this.tags = null;
			this.url = null;
		}

		public Help(string code, string text, string tags)
		{
			this.code = code;
			this.text = text;
			this.tags = tags;
			this.url = null;
		}

		public Help(string code, string text, string tags, string url)
		{
			this.code = code;
			this.text = text;
			this.tags = tags;
			this.url = url;
		}

		public string code { get; private set; }
		public string text { get; private set; }
		public string tags { get; private set; }
		public string url { get; private set; }
	}
}
