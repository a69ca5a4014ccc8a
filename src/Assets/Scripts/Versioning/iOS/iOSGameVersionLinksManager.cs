/*
 * Builds the App Store user-reviews URL for an iOS build by putting the app id into the format
 * string and storing it as ReviewLink.
 */
using System;
using UnityEngine;

namespace iBattleships.Versioning.iOS
{
	public class iOSGameVersionLinksManager : GameVersionLinksManagerBase
	{
		public const string ReviewLinkFormat = "http://itunes.apple.com/WebObjects/MZStore.woa/wa/viewContentsUserReviews?id={0}&pageNumber=0&sortOrdering=2&type=Purple+Software&mt=8";

		public iOSGameVersionLinksManager(int appId)
		{
			ReviewLink = String.Format(ReviewLinkFormat, appId);
		}
	}
}
