namespace ChartboostSDK {
	/// <summary>
	/// Error codes returned by CacheInterstitialFailed, ShowInterstitial, ShowInterstitialFailed, 
	/// CacheMoreApps, ShowMoreApps and ShowMoreAppsFailed delegates.
	/// </summary>
	public enum CBImpressionError {
		Internal,
		InternetUnavailable,
		TooManyConnections,
		WrongOrientation,
		FirstSessionInterstitialsDisabled,
		NetworkFailure,
		NoAdFound,
		/// <summary>
		/// Explicit value 8 skips 7, so the later members become 9 and 10.
		/// </summary>
		ImpressionAlreadyVisible = 8,
		NoHostActivity,
		UserCancellation
	}
}
