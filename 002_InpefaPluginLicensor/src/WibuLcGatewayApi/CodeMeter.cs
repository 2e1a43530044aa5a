using System;
using System.Collections.Generic;
using System.Text;
using CodeMeter;
using Alsator.Wibu;
using System.IO;

namespace WibuLcGatewayApi
{
/// <summary>
/// Contains methods for access to CodeMeter.dll, the interface library for CodeMeter Runtime.
/// </summary>
public static class CodeMeter
{
    /// <summary>
    /// Enables remote access to other computers where CodeMeter Runtime is installed.
    /// Remote access needs to be enabled at the remote computer. For details, see CodeMeter User Manual.
    /// </summary>
    /// <param name="firmCode">needs to be supplied in order to enable remote access</param>
    public static void SetLanCmAccess(uint firmCode)
    {
        // Only OpenCmAccess reads these two fields. Once LAN access is on, it throws when the firm
        // code is 0.
        useLanAccess = true;
        lanFirmCode = firmCode;
    }
    /// <summary>
    /// Gets serial numbers of all CmDongles installed on the local computer
    /// </summary>
    /// <returns>String array containing serial numbers. Serial numbers have format "mask-serial" e.g. "10-1234567"; "mask" and "serial" are separated by "-".</returns>
    public static string[] GetCmDongles()
    {
        // GetCmContainer uses the firm code and product arguments only to filter CmActLicenses, so
        // 10 and "" have no effect on the list of dongles.
        return GetCmContainer(CmContainerType.CmDongle, 10, "");
    }
    /// <summary>
    /// Gets serial numbers of all CmActLicenses, which access a specific product and were issued by a specific account,
    /// stored on the local computer
    /// </summary>
    /// <param name="FirmCode">selects the account that issued the CmActLicenses</param>
    /// <param name="CodeMeterActId">selects the product for which the CmActLicenses can be used</param>
    /// <returns>String array containing serial numbers. Serial numbers have format "mask-serial" e.g. "10-1234567"; "mask" and "serial" are separated by "-".</returns>
    public static string[] GetCmActLicenses(uint FirmCode, string CodeMeterActId)
    {
        return GetCmContainer(CmContainerType.CmActLicense, FirmCode, CodeMeterActId);
    }
    /// <summary>
    /// Installs a new CmActLicense in the license store on the local computer
    /// </summary>
    /// <param name="LicenseInformationFile">Ticket file, base64 encoded</param>
    /// <param name="FirmCode">account that issued the CmActLicense</param>
    /// <param name="CodeMeterActId">product for which the CmActLicense can be used</param>
    /// <param name="NewSerial">Outputs the serial number of the new CmActLicense. Serial number has format "mask-serial" e.g. "10-1234567"; "mask" and "serial" are separated by "-".</param>
    /// <returns>true if installation was successful</returns>
    public static bool RegisterCmActContainerBuffer(string LicenseInformationFile, uint FirmCode, string CodeMeterActId, out string NewSerial)
    {
        NewSerial = null;
        Api cm = new Api();
        CmAccess2 cmacc = new CmAccess2();
        bool ret = false;

        cmacc.Ctrl |= CmAccess.Option.UseUserCredentials | CmAccess.Option.LocalAccess | CmAccess.Option.ExclusiveGlobal;
        HCMSysEntry slot = cm.CmAccess2(CmAccessOption.cmFIXEDSLOT, cmacc);
        if (slot != null)
        {
            // The serials are listed before and after the transfer. The first serial present only
            // afterwards is taken as the new license's serial.
            string[] oldCmActLicenses = GetCmActLicenses(FirmCode, CodeMeterActId);
            try
            {
                // Bad base64 or a failing control call throws here. The empty catch leaves ret
                // false, so the method returns false.
                byte[] LicenseInformation = Convert.FromBase64String(LicenseInformationFile);
                ret = cm.CmActLicenseControl(slot, CmActLicenseControlOption.cmFinalizeLicenseTransfer | CmActLicenseControlOption.cmDisableNonModular, LicenseInformation);
            }
            catch { }

            // The slot is released before the second listing, which opens its own accesses.
            cm.CmRelease(slot);
            if (ret)
            {
                // determine serial number of new CmActLicense
                string[] newCmActLicenses = GetCmActLicenses(FirmCode, CodeMeterActId);
                foreach (var serialNr in newCmActLicenses)
                {
                    bool contains = false;
                    foreach (var serialOrg in oldCmActLicenses)
                    {
                        if (serialOrg == serialNr)
                        {
                            contains = true;
                            break;
                        }
                    }
                    if (!contains)
                    {
                        NewSerial = serialNr;
                        break;
                    }
                }
            }
            // A transfer that reports success but yields no serial that wasn't listed before still
            // returns false and leaves NewSerial null.
            if (NewSerial == null)
            {
                return false;
            }
            else
            {
                return ret;
            }
        }
        else
        {
            return false;
        }
    }
    /// <summary>
    /// Installs a new CmActLicense in the license store on the local computer
    /// </summary>
    /// <param name="FileName">Ticket file
    /// </param>
    /// <param name="FirmCode">account that issued the CmActLicense</param>
    /// <param name="CodeMeterActId">product for which the CmActLicense can be used</param>
    /// <param name="newSerial">Outputs the serial number of the new CmActLicense. Serial number has format "mask-serial" e.g. "10-1234567"; "mask" and "serial" are separated by "-".</param>
    /// <returns>true if installation was successful</returns>
    public static bool RegisterCmActContainerFile(string FileName, uint FirmCode, string CodeMeterActId, out string newSerial)
    {
        newSerial = null;
        try
        {
            // The whole file is base64-encoded only because the buffer overload decodes base64
            // again. Any I/O error lands in the catch and returns false with newSerial null.
            FileStream f = new FileStream(FileName, System.IO.FileMode.Open, FileAccess.Read);
            byte[] content = new byte[f.Length];
            f.Read(content, 0, (int)f.Length);
            bool ret = RegisterCmActContainerBuffer(Convert.ToBase64String(content), FirmCode, CodeMeterActId, out newSerial);

            return ret;

        }
        catch { }

        return false;
    }

    /// <summary>
    /// Extracts a Remote Context ticket from CodeMeter License Central unencrypted.
    /// First the Remote Context is saved to License Central and then read from there.
    /// The Remote Context defines which CmContainers are visible on the local computer.
    /// The handling of the CmContainers is left to the application.
    /// Typically, the Remote Context is stored in the global CodeMeter license store as file BoundLicensesInformation.xml.
    /// </summary>
    /// <param name="Serial">serial number of the $ample key to query. Serial number has format "mask-serial" e.g. "10-1234567"; "mask" and "serial" are separated by "-".</param>
    /// <param name="FirmCode">selects CmContainers to query</param>
    /// <param name="CmRemoteContext">contains the Remote Context ticket on successful return</param>
    /// <returns>true if request was successful</returns>
    public static bool GetRemoteContextBuffer(string Serial, uint FirmCode, out string CmRemoteContext)
    {
        Api cm = new Api();
        CmAccess2 cmacc = new CmAccess2();
        bool ret = false;
        // A serial without exactly one '-' maps to mask 0 and serial 0 here.
        cmacc.BoxMask = StringToSerial(Serial).Mask;
        cmacc.SerialNumber = StringToSerial(Serial).Serial;
        cmacc.Ctrl |= CmAccess.Option.UseUserCredentials | CmAccess.Option.LocalAccess;

        HCMSysEntry slot = cm.CmAccess2(CmAccessOption.cmFIXEDSLOT, cmacc);
        if (slot != null)
        {
            // Only containers of this single firm code go into the context.
            uint[] firmCodes = new uint[1];
            firmCodes[0] = FirmCode;
            ret = cm.CmGetRemoteContextBuffer(slot, CmGetContextFileOption.cmGetRemoteContextBoundTypeDefault, firmCodes, out CmRemoteContext);
            cm.CmRelease(slot);
            return ret;
        }
        else
        {
            // The out value is "" rather than null when no slot can be opened.
            CmRemoteContext = "";
            return false;
        }
    }
    /// <summary>
    /// Extracts a Remote Context ticket from CodeMeter License Central unencrypted.
    /// First the Remote Context is saved to License Central and then read from there.
    /// The Remote Context defines which CmContainers are visible on the local computer.
    /// The handling of the CmContainers is left to the application.
    /// Typically, the Remote Context is stored in the global CodeMeter license store as file BoundLicensesInformation.xml.
    /// </summary>
    /// <param name="Serial">serial number of the $ample key to query. Serial number has format "mask-serial" e.g. "10-1234567"; "mask" and "serial" are separated by "-".</param>
    /// <param name="FirmCode">selects CmContainers to query</param>
    /// <param name="FileName">contains the Remote Context ticket on successful return</param>
    /// <returns>true if read successful</returns>
    public static bool GetRemoteContextFile(string Serial, uint FirmCode, string FileName)
    {
        string CmRemoteContext = "";
        bool ret = GetRemoteContextBuffer(Serial, FirmCode, out CmRemoteContext);
        if (ret)
        {
            try
            {
                // Only this exact identifier with lowercase hex letters is rewritten to uppercase;
                // the rest is written unchanged. Encoding.ASCII turns any non-ASCII character into
                // '?'.
                CmRemoteContext = CmRemoteContext.Replace("00020006-0001-1100-8005-0000c06b5161", "00020006-0001-1100-8005-0000C06B5161");
                System.IO.File.WriteAllText(FileName, CmRemoteContext, Encoding.ASCII);
            }
            catch
            {
                // writing file failed
                ret = false;
            }
        }
        return ret;
    }
    /// <summary>
    /// Transfers a Remote Update ticket to CodeMeter License Central where it gets processed.
    /// CodeMeter License Central executes the update on the computer specified by the Remote Update ticket.
    /// </summary>
    /// <param name="CmRemoteUpdate">Remote Update ticket</param>
    /// <param name="newSerial">Outputs the serial number of the container affected by the Remote Update ticket. May be empty. Serial number has format "mask-serial" e.g. "10-1234567"; "mask" and "serial" are separated by "-".</param>
    /// <returns>true if update was successful</returns>
    public static bool SetRemoteUpdateBuffer(string CmRemoteUpdate, out string newSerial)
    {
        newSerial = "";
        Api cm = new Api();
        CmAccess2 cmacc = new CmAccess2();
        bool ret = false;
        cmacc.Ctrl |= CmAccess.Option.UseUserCredentials | CmAccess.Option.LocalAccess | CmAccess.Option.ExclusiveGlobal;
        HCMSysEntry slot = cm.CmAccess2(CmAccessOption.cmFIXEDSLOT, cmacc);
        if (slot != null)
        {
            // The empty array is only an initial value; the out argument of the call overwrites
            // it.
            CmFas[] FirmAndSerial = new CmFas[0];
            ret = cm.CmExecuteRemoteUpdate(slot, CmExecuteRemoteUpdateOption.cmRUFollowSeverity, CmRemoteUpdate, null, out FirmAndSerial);
            // A serial is reported only when exactly one container was affected. With none or
            // several, newSerial stays "". Mask 10 and serial 1234567 give "10-1234567".
            if (FirmAndSerial.Length == 1)
            {
                newSerial = string.Format("{0}-{1}", FirmAndSerial[0].Mask, FirmAndSerial[0].Serial);
            }
            cm.CmRelease(slot);
            return ret;
        }
        else
        {
            return false;
        }
    }
    /// <summary>
    /// Transfers a Remote Update ticket to CodeMeter License Central where it gets processed.
    /// CodeMeter License Central executes the update on the computer specified by the Remote Update ticket.
    /// </summary>
    /// <param name="FileName">filename of Remote Update ticket</param>
    /// <returns>true if update was successful</returns>
    public static bool SetRemoteUpdateFile(string FileName)
    {
        bool ret = false;
        string CmRemoteUpdate = "";
        try
        {
            // A read error or an exception from the update returns false. The affected serial is
            // discarded.
            CmRemoteUpdate = System.IO.File.ReadAllText(FileName);
            string newSerial;
            ret = SetRemoteUpdateBuffer(CmRemoteUpdate, out newSerial);
        }
        catch (Exception)
        {
            ret = false;
        }
        return ret;
    }

    /// <summary>
    /// Removes a CmActLicense from the license store on the local computer
    /// </summary>
    /// <param name="Serial">serial number of CmActLicense. Serial number has format "mask-serial" e.g. "10-1234567"; "mask" and "serial" are separated by "-".</param>
    /// <returns>true if removal was successful</returns>
    public static bool RemoveCmActContainer(string Serial)
    {
        Api cm = new Api();
        CmAccess2 cmacc = new CmAccess2();
        bool ret = false;
        cmacc.BoxMask = StringToSerial(Serial).Mask;
        cmacc.SerialNumber = StringToSerial(Serial).Serial;
        cmacc.Ctrl |= CmAccess.Option.UseUserCredentials | CmAccess.Option.LocalAccess;
        HCMSysEntry slot = cm.CmAccess2(CmAccessOption.cmFIXEDSLOT, cmacc);
        if (slot != null)
        {
            try
            {
                // Exceptions are swallowed so the slot is still released below. In that case ret
                // stays false.
                ret = cm.CmActLicenseControl(slot, CmActLicenseControlOption.cmRemoveLicense | CmActLicenseControlOption.cmDisableNonModular, 1);
            }
            catch { }
            cm.CmRelease(slot);
            return ret;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Type is used to select the kind of CmContainers that shall be counted.
    /// </summary>
    public enum CmContainerType
    {
        /// <summary>
        /// CmDongles
        /// </summary>
        CmDongle,
        /// <summary>
        /// CmActLicenses
        /// </summary>
        CmActLicense
    }

    private struct CmSerial
    {
        public ushort Mask;
        public uint Serial;
    }
    /// <summary>
    /// Lists containers as "mask-serial" strings. A container that has CmActLicense info counts as
    /// a CmActLicense and is kept only if product ID and firm code both match. A container without
    /// that info counts as a CmDongle. The result is in sorted string order, not numeric order.
    /// </summary>
    private static string[] GetCmContainer(CmContainerType cmType, uint FirmCode, string CodeMeterActId)
    {
        Api cm = new Api();
        CmAccess2 cmacc = new CmAccess2();
        cmacc.Ctrl |= CmAccess.Option.ExclusiveGlobal | CmAccess.Option.LocalAccess;
        HCMSysEntry slot = cm.CmAccess2(CmAccessOption.cmFIXEDSLOT, cmacc);
        CmBoxInfo[] GetBoxesBuffer = cm.CmGetBoxes(slot, CmGetBoxesOption.cmGetBoxesAll);
        cm.CmRelease(slot);

        SortedList<string, string> serials = new SortedList<string, string>();
        for (int i = 0; i < GetBoxesBuffer.Length; i++)
        {
            cmacc.SerialNumber = GetBoxesBuffer[i].SerialNumber;
            cmacc.BoxMask = GetBoxesBuffer[i].BoxMask;
            // The same cmacc is reused for every container. Ctrl is reassigned here, not OR-ed, so
            // the flags of the enumeration access do not carry over.
            cmacc.Ctrl = CmAccess.Option.UseUserCredentials;
            HCMSysEntry myslot = cm.CmAccess2(CmAccessOption.cmFIXEDSLOT, cmacc);
            CmActLicenseInfo actinfo = (CmActLicenseInfo)cm.CmGetInfo(myslot, CmGetInfoOption.cmGetInfoCmActLicenseInfo);
            cm.CmRelease(myslot);
            if (actinfo != null)
            {
                if (cmType == CmContainerType.CmActLicense)
                {
                    // The product ID text is the major part alone when the minor is 0, otherwise
                    // "major-minor". For example, "1000" and 2 give "1000-2". CodeMeterActId must
                    // match this form exactly.
                    string actId = actinfo.ProductIdMajor;
                    if(actinfo.ProductIdMinor != 0)
                    {
                        actId = string.Format("{0}-{1}", actinfo.ProductIdMajor, actinfo.ProductIdMinor);
                    }
                    if (actId == CodeMeterActId && actinfo.FirmCode == FirmCode)
                    {
                        // SortedList.Add throws ArgumentException if the same mask-serial key is
                        // added twice.
                        serials.Add(string.Format("{0}-{1}", GetBoxesBuffer[i].BoxMask, GetBoxesBuffer[i].SerialNumber), "");
                    }
                }
            }
            else if(cmType == CmContainerType.CmDongle)
            {
                serials.Add(string.Format("{0}-{1}", GetBoxesBuffer[i].BoxMask, GetBoxesBuffer[i].SerialNumber), "");
            }
        }
        string[] SerialNumbers = new string[serials.Count];
        for (int i = 0; i < serials.Count; i++)
        {
            SerialNumbers[i] = serials.Keys[i];
        }
        return SerialNumbers;
    }

    /// <summary>
    /// For internal use only.
    /// </summary>
    private static CmSerial StringToSerial(string serial)
    {
            // Exactly two parts are expected: "10-1234567" gives Mask 10 and Serial 1234567. Any
            // other number of parts yields 0 and 0. Non-numeric parts, or a mask above 65535, make
            // Parse throw.
            string[] SerialAndMask = serial.Split('-');
            CmSerial s;
            if (2 == SerialAndMask.Length)
            {
                s.Mask = ushort.Parse(SerialAndMask[0]);
                s.Serial = uint.Parse(SerialAndMask[1]);
                return s;
            }
            else
            {
                s.Mask = 0;
                s.Serial = 0;
                return s;
            }
        }

    static bool useLanAccess = false;
    static uint lanFirmCode = 0;

    static HCMSysEntry OpenCmAccess(Api cm, CmAccess2 cmacc, CmAccess.Option options, string serial = "")
    {
        // Ctrl is replaced, not combined, so the options passed in are the only access flags.
        cmacc.Ctrl = options;
        CmAccessOption cmAccess = CmAccessOption.cmFIXEDSLOT;
        if (useLanAccess)
        {
            if (lanFirmCode == 0)
            {
                throw new Alsator.Wibu.WibuException("A firm code needs to be supplied for LAN access.");
            }
            cmAccess = CmAccessOption.cmFIXEDSLOT;
            cmacc.FirmCode = lanFirmCode;
        }
        // A null or empty serial leaves BoxMask and SerialNumber as they already are in cmacc.
        if (serial != "" && serial != null)
        {
            cmacc.BoxMask = StringToSerial(serial).Mask;
            cmacc.SerialNumber = StringToSerial(serial).Serial;
        }
        return cm.CmAccess2(cmAccess, cmacc);
    }
    static HCMSysEntry OpenCmAccess(Api cm, CmAccess.Option options, string serial = "")
    {
        CmAccess2 cmacc = new CmAccess2();
        return OpenCmAccess(cm, cmacc, options, serial);
    }
    
    /// <summary>
    /// Contains methods for phone activation
    /// </summary>
    public static class Phone
    {
        /// <summary>
        /// Reads the CodeMeter internal Installation ID from the specified container.
        /// </summary>
        /// <param name="Serial">selects the container to return the Installation ID for (mask + serial number). Serial number has format "mask-serial" e.g. "10-1234567"; "mask" and "serial" are separated by "-".</param>
        /// <returns>The Installation ID</returns>
        public static string GetInstallationId(string Serial)
        {
            Api cm = new Api();
            CmAccess2 cmacc = new CmAccess2();
            bool ret = false;
            cmacc.BoxMask = StringToSerial(Serial).Mask;
            cmacc.SerialNumber = StringToSerial(Serial).Serial;
            cmacc.Ctrl |= CmAccess.Option.UseUserCredentials | CmAccess.Option.LocalAccess;

            HCMSysEntry slot = cm.CmAccess2(CmAccessOption.cmFIXEDSLOT, cmacc);
            if (slot != null)
            {
                try {
                    CmActActivation statActivation = new CmActActivation();
                    ret = cm.CmActLicenseControl(slot, CmActLicenseControlOption.cmGetLicensesStatus, statActivation, out statActivation);
                    if (ret)
                    {
                        // The success path releases the slot before returning. All other paths
                        // fall through to the release below and return "", including after an
                        // exception.
                        cm.CmRelease(slot);
                        return statActivation.InstallationId;
                    }
                } catch{}
                cm.CmRelease(slot);
            }
            return "";
        }

        /// <summary>
        /// Transfers the activation code acquired by the customer to the container of the customer.
        /// To get an activation code from CodeMeter WebDepot call "SendActivationRequest" on the Install-ICU-Id.
        /// </summary>
        /// <param name="Serial">serial number of the container (mask + serial number). Serial number has format "mask-serial" e.g. "10-1234567"; "mask" and "serial" are separated by "-".</param>
        /// <param name="ActivationCode">code to activate</param>
        /// <returns>true if activation code was successfully transfered to the container of the customer</returns>
        public static bool ActivateLicense(string Serial, string ActivationCode)
        {
            Api cm = new Api();
            CmAccess2 cmacc = new CmAccess2();
            bool ret = false;
            cmacc.BoxMask = StringToSerial(Serial).Mask;
            cmacc.SerialNumber = StringToSerial(Serial).Serial;
            cmacc.Ctrl |= CmAccess.Option.UseUserCredentials | CmAccess.Option.LocalAccess;

            HCMSysEntry slot = cm.CmAccess2(CmAccessOption.cmFIXEDSLOT, cmacc);
            if (slot != null)
            {
                try
                {
                    // Encoding.ASCII turns each non-ASCII character into '?', so only a
                    // plain-ASCII code arrives intact.
                    byte[] ActivationCodeBytes = System.Text.Encoding.ASCII.GetBytes(ActivationCode);
                    ret = cm.CmActLicenseControl(slot, CmActLicenseControlOption.cmActivateLicense, ActivationCodeBytes);

                    // The slot is released on return here. If an exception is thrown, it is
                    // released after the catch instead.
                    cm.CmRelease(slot);
                    return ret;
                }
                catch { }

                cm.CmRelease(slot);
            }
            return false;
        }
    }
}
}
