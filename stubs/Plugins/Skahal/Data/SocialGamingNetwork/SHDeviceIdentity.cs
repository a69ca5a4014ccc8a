// Replacement for the maker's framework (written from its callers): a stable identity for this device, kept in PlayerPrefs.
using System;
using UnityEngine;

namespace Skahal.Infrastructure.Framework.Commons.Mobile
{
	public static class SHDeviceIdentity
	{
		public static string GetId(string prefsKey)
		{
			var id = PlayerPrefs.GetString(prefsKey, string.Empty);

			if (string.IsNullOrEmpty(id))
			{
				id = Guid.NewGuid().ToString("N");
				PlayerPrefs.SetString(prefsKey, id);
			}

			return id;
		}
	}
}
