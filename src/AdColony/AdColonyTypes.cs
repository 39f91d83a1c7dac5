/*
 * Enumerations and one interface for the AdColony advertising layer: user metadata such as
 * education, gender and marital status, ad orientation, zone types, in-app purchase engagement,
 * and publisher-services notification and status values. IAds groups the calls the game makes:
 * configure the app with its zone ids, request an interstitial per zone, then show, cancel or
 * destroy it, plus options, user id, custom messages and purchase logging. Each enum is numbered
 * from 0 with Unknown or the first listed value.
 */
using System;

namespace AdColony {

	public enum AdMetadataEducationLevelType {
		Unknown = 0,
		GradeSchool = 1,
		SomeHighSchool = 2,
		HighSchool = 3,
		SomeCollege = 4,
		AssociateDegree = 5,
		BachelorDegree = 6,
		GraduateDegree = 7
	}

	public enum AdMetadataGenderType {
		Unknown = 0,
		Male = 1,
		Female = 2
	}

	public enum AdMetadataMaritalStatusType {
		Unknown = 0,
		Single = 1,
		Married = 2
	}

	public enum AdOrientationType {
		AdColonyOrientationPortrait = 0,
		AdColonyOrientationLandscape = 1,
		AdColonyOrientationAll = 2
	}

	public enum AdZoneType {
		AdColonyZoneTypeInterstitial = 0,
		AdColonyZoneTypeBanner = 1,
		AdColonyZoneTypeNative = 2
	}

	public enum AdsIAPEngagementType {
		AdColonyIAPEngagementEndCard = 0,
		AdColonyIAPEngagementOverlay = 1
	}

	/// <summary>
	/// Configure takes any number of zone ids through params; RequestInterstitialAd, GetZone and
	/// DestroyAd then address ads by those zone or ad ids.
	/// </summary>
	public interface IAds {
		void Configure(string appId, AppOptions options, params string[] zoneIds);
		string GetSDKVersion();
		void RequestInterstitialAd(string zoneId, AdOptions adOptions);
		Zone GetZone(string zoneId);
		string GetUserID();
		void SetAppOptions(AppOptions options);
		AppOptions GetAppOptions();
		void SendCustomMessage(string type, string content);
		void LogInAppPurchase(string transactionId, string productId, int purchasePriceMicro, string currencyCode);
		void ShowAd(InterstitialAd ad);
		void CancelAd(InterstitialAd ad);
		void DestroyAd(string id);
	}

	/// <summary>
	/// Marked as flags, so Toast and Modal (1 and 2) can be combined into 3.
	/// </summary>
	[Flags]
	public enum PubServicesNotificationType {
		None = 0,
		Toast = 1,
		Modal = 2
	}

	[Flags]
	public enum PubServicesPushNotificationType {
		None = 0,
		Badge = 1,
		Sound = 2,
		Alert = 3
	}

	public enum PubServicesStatusType {
		Unknown = 0,
		Unavailable = 1,
		Connecting = 2,
		Available = 3,
		Invisible = 4,
		Maintenance = 5,
		Disabled = 6,
		Banned = 7
	}
}
