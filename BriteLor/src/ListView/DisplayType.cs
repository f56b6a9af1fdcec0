namespace BriteLor.ListView
{
	/// <summary>
	/// The type of data display we're handling
	/// </summary>
	public enum DisplayType
	{
		/// <summary>
		/// No information
		/// </summary>
		None,
		
		/// <summary>
		/// Websites
		/// </summary>
		Websites,

		/// <summary>
		/// Links
		/// </summary>
		Links
	}
}
