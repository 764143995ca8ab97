// Stand-in for the Batch plug-in (offers), a plain replacement: StartPlugin keeps the config, and
// Unlock.RedeemAutomaticOffer is raised when the host delivers an offer.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Batch
{
	public class Config
	{
		public string IOSAPIKey, AndroidAPIKey;
	}

	public class Feature
	{
		public string Reference, Value;
	}

	public class Resource
	{
		public string Reference;
		public int Quantity;
	}

	public class Offer
	{
		public List<Feature> Features = new List<Feature>();
		public List<Resource> Resources = new List<Resource>();
	}

	public class UnlockModule
	{
		public event Action<Offer> RedeemAutomaticOffer;

		/// <summary>The host's part: an offer arrives.</summary>
		public void Deliver(Offer offer)
		{
			RedeemAutomaticOffer?.Invoke(offer);
		}
	}

	public class PushModule
	{
		public string GCMSenderID;
	}

	public class BatchPlugin : MonoBehaviour
	{
		public UnlockModule Unlock = new UnlockModule();
		public PushModule Push = new PushModule();
		public Config Config;

		public void StartPlugin(Config config)
		{
			Config = config;
		}
	}
}
