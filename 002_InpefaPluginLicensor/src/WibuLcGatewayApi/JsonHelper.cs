/*
 * Derives licence container kinds and distinct FirmCode/CmActId pairs from ticket information
 * returned by the gateway.
 */
using System.Collections.Generic;
using System.Linq;

namespace WibuLcGatewayApi
{
    /// <summary>
    /// Helper methods for the JsonMessageJsonClasses
    /// </summary>
    public static class JsonHelper
    {
        /// <summary>
        /// Converts a CmContainerTypeDetails to a CmContainerType
        /// </summary>
        public static CodeMeter.CmContainerType getLicenseType(this CmContainerTypeDetails cmContainerTypeDetails)
        {
            // FirmCode ranges decide the kind: 5000000 and up, and 5000 to 99999, give
            // CmActLicense; 100000 to 4999999, and anything below 5000, give CmDongle. For
            // example, 6000 gives CmActLicense and 200000 gives CmDongle.
            if (cmContainerTypeDetails.FirmCode >= 5000000)
            {
                return CodeMeter.CmContainerType.CmActLicense;
            }
            else if (cmContainerTypeDetails.FirmCode >= 100000)
            {
                return CodeMeter.CmContainerType.CmDongle;
            }
            else if (cmContainerTypeDetails.FirmCode >= 5000)
            {
                return CodeMeter.CmContainerType.CmActLicense;
            }
            return CodeMeter.CmContainerType.CmDongle;
        }

        /// <summary>
        /// Returns distinct FirmCodes of a GetTicketInformation Result
        /// </summary>
        public static CmContainerTypeDetails[] getFirmCodes(JsonGetTicketInformation ticketInformation)
        {
            List<CmContainerTypeDetails> myList = new List<CmContainerTypeDetails>();

            if (ticketInformation.Result != null)
            {
                foreach (var ticketLicense in ticketInformation.Result.ticketLicense)
                {
                    foreach (var licensingSystem in ticketLicense.licensingSystem)
                    {
                        var codeMeterActId = "";
                        // The CmActId is taken only when exactly one activation scheme is listed.
                        // With none or several, it stays empty.
                        if (licensingSystem.activationScheme != null && licensingSystem.activationScheme.Count() == 1)
                        {
                            codeMeterActId = licensingSystem.activationScheme[0].cmActId;
                        }
                        myList.Add(new CmContainerTypeDetails(licensingSystem.firmCode, codeMeterActId));
                    }
                }
                // Distinct uses CmContainerTypeDetails.Equals and GetHashCode, so entries with the
                // same FirmCode and CmActId collapse into one.
                return myList.Distinct().ToArray();
            }

            // A ticket with no Result returns null rather than an empty array, so callers must
            // check for null.
            return null;
        }

       
    }
}
