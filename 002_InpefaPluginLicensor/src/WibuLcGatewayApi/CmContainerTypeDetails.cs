using System;

namespace WibuLcGatewayApi
{
    /// <summary>
    /// Stores FirmCode and CodeMeterActId of a license
    /// </summary>
    public class CmContainerTypeDetails
    {
        /// <summary>
        /// FirmCode of the Ticket
        /// </summary>
        public uint FirmCode;
        /// <summary>
        /// CodeMeterActId of the Licensing System the license is related to
        /// </summary>
        public string CodeMeterActId;

        /// <summary>
        /// Constructor sets all params
        /// </summary>
        public CmContainerTypeDetails(uint firmCode, string codeMeterActId)
        {
            FirmCode = firmCode;
            // The null replacement keeps Equals and GetHashCode working for instances built
            // through this constructor.
            CodeMeterActId = codeMeterActId;

            // if we have null somewhere replace it with ""
            if (CodeMeterActId == null) CodeMeterActId = "";
        }

        /// <summary>
        /// Checks for double values in firmcode / codemeteractid
        /// </summary>
        public override bool Equals(object obj)
        {
            // Distinct in JsonHelper.getFirmCodes depends on Equals and GetHashCode agreeing. Both
            // use only FirmCode and CodeMeterActId.
            CmContainerTypeDetails cm = obj as CmContainerTypeDetails;
            return (cm != null)
                    && (FirmCode.Equals(cm.FirmCode))
                    && (CodeMeterActId.Equals(cm.CodeMeterActId));
        }

        public override int GetHashCode()
        {
            // Concatenation can collide: 12 with "3" and 1 with "23" both hash "123". A collision
            // only costs an extra Equals call.
            return string.Format("{0}{1}", FirmCode, CodeMeterActId).GetHashCode();
        }
    }
}
