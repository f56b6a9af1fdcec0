namespace BriteLor.Types.WHS
{
	/// <summary>
	/// Items for types of links availalble
    /// 
    /// <remarks>
    /// The names of these types must equal the values in the undrelying
    /// UX and controls as this generates xml directly through a lookup.
    /// </remarks>
	/// </summary>
	public enum LinkLocation
    {
		/// <summary>
		/// Specifies no links at all
		/// </summary>
		None,
		
		/// <summary>
		/// Specifies private website folder
		/// </summary>
		Private,
		
		/// <summary>
		/// Specifies public website folder
		/// </summary>
		Public,

		/// <summary>
		/// Specifies both website folders
		/// </summary>
		Both
	}
}
