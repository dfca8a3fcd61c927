using System;

namespace GoogleMobileAds.Api {
	/// <summary>
	/// Carries the error text when an ad fails to load.
	/// </summary>
	public class AdFailedToLoadEventArgs : EventArgs {

		/// <summary>
		/// Gets or sets the error message.
		/// </summary>
		/// <value>The message.</value>
		public string Message { get; set; }

	}
}
