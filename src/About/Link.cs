namespace EnOceanTools.About
{
	/// <summary>
	/// Display text paired with the target address it opens.
	/// </summary>
	public class Link
	{
		private readonly string _text;
		private readonly string _uri;

		public Link(string text, string uri)
		{
			Text = text;
			Uri = uri;
		}

		public string Text
		{
			get;
		}

		public string Uri
		{
			get;
		}
	}
}
