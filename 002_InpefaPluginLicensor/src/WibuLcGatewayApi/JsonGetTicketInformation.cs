/*
 * Mirrors the ticket-information JSON reply so JavaScriptSerializer can fill the public fields by
 * name; AppSystem reads Result.tempBlocked, the ticketLicense array and each license's
 * canBeActivated and ticketLicenseId.
 */
namespace WibuLcGatewayApi
{
	public class JsonGetTicketInformation : JsonMessage
	{
		public JsonGetTicketInformationResult Result;

		public class JsonGetTicketInformationResult
		{
			public string ticketIdentification;
			public string customerIdentification;
			public string clientIdentification;
			public string creationDate;
			public bool tempBlocked;
			public string orderIdentification;
			public long orderId;

			/// <summary>
			/// AppSystem iterates this array and counts it with GetLength(0) rather than reading
			/// ticketLicenseCount.
			/// </summary>
			public JsonTicketLicense[] ticketLicense;

			public int ticketLicenseCount;

			public class JsonTicketLicense
			{
				public int ticketLicenseId;
				public string name;
				public string itemIdentification;
				public bool returnAllowed;
				public string returnType;
				public bool splitAllowed;
				public string activationType;
				public int activationCountCurrent;
				public string nextActivation;
				public JsonLicensingSystem[] licensingSystem;
				public JsonActivation[] activation;
				public int splitLicenseQuantity;
				public bool licensingSystemSwitchAllowed;
                /// <summary>
                /// Decides whether RunHidden may pick this license; unlike the string
                /// canBeActivated in JsonLicensingSystem, this one is a bool.
                /// </summary>
                public bool canBeActivated;

				public class JsonActivation
				{
					public int activationId;
					public string activationStatus;
					public string cmBoxSerial;
					public string comment;
					/// <summary>
					/// Declared long here, while JsonLicensingSystem.firmCode is uint.
					/// </summary>
					public long firmCode;
					public string activationDate;
					public string kind;
				}

				public class JsonLicensingSystem
				{
					public int id;
					public string name;
					public uint firmCode;
					public int activationCountMax;
					public string telephoneId;
					public int activationCountCurrent;
					public JsonActivationScheme[] activationScheme;
					public string canBeActivated;

					public class JsonActivationScheme
					{
						public string name;
						public string cmActId;
						public string activationMethod;
						public string operatingSystem;
					}
				}
			}
		}
	}
}
