namespace GoogleMobileAds.Api
{
	/// <summary>
	/// Represents the possible genders of a user.
	/// </summary>
	public enum Gender
	{
		/// <summary>
		/// Unknown comes first, so it is the default value of a Gender field.
		/// </summary>
		Unknown, Male, Female
	}
}
