/*
 * Keeps an XmlDocument that mirrors a preferences file, stored either as plain XML or encrypted
 * through SimpleAES. The constructor loads the file if it exists; otherwise it calls the
 * overridable InitEmpty. Subclasses read and write the direct children of the named root element
 * through the protected helpers. Save writes the document back and turns off the finalizer's
 * fallback save. Lookup failures throw exceptions whose text can include the file name.
 */
using System;
using System.IO;
using System.Xml;

namespace Alsator.Utils
{
	using Wibu;
	
	/// <summary>
	/// For opening and accessing windows preferences files in XML format
	/// </summary>
	abstract class PrefsFile
	{
		private string prefsFilename;
		private string rootXnodeName;
		private bool encrypted;
		private bool outputFilenameInErrors;
		private XmlDocument xdoc;

		/// <summary>
		/// InitEmpty is virtual and called here, so a subclass override runs before the subclass
		/// constructor body. If the file exists but cannot be read, Load's exception escapes the
		/// constructor.
		/// </summary>
		public PrefsFile(string prefsFilename, string rootXnodeName, bool encrypted, bool outputFilenameInErrors = true)
		{
			this.prefsFilename = prefsFilename;
			this.rootXnodeName = rootXnodeName;
			this.encrypted = encrypted;
			this.outputFilenameInErrors = outputFilenameInErrors;
			if (File.Exists(this.prefsFilename))
			{
				Load();
			}
			else
			{
				InitEmpty();
			}
		}
		/// <summary>
		/// Saves the document when the object is collected before any Save, so changes reach the
		/// file. A document without a root is not written, and a failure is dropped, since a
		/// finalizer must not throw.
		/// </summary>
		~PrefsFile()
		{
			if (xdoc != null && xdoc.DocumentElement != null)
			{
				try
				{
					Save();
				}
				catch (Exception)
				{
				}
			}
		}

		public void Load()
		{
			xdoc = new XmlDocument();
			try
			{
				if (!encrypted)
				{
					xdoc.Load(prefsFilename);
				}
				else
				{
					// In encrypted mode the whole file is read into memory, its length is cast to
					// int, and the text is decrypted before parsing.
					FileStream readstream = new FileStream(prefsFilename, FileMode.Open);
					byte[] fileData = new byte[readstream.Length];
					BinaryReader br = new BinaryReader(readstream);
					br.Read(fileData, 0, (int)readstream.Length);
					br.Close();
					SimpleAES decryptProvider = new SimpleAES();
					String decrypted = decryptProvider.Decrypt(fileData);
					StringReader strReader = new StringReader(decrypted);
					xdoc.Load(strReader);
				}
			}
			catch (Exception)
			{
				// Clearing xdoc keeps the finalizer from saving a half-loaded document. Any
				// failure, including a parse or decryption error, is reported as "not found".
				xdoc = null;
				throw new Exception("Configuration file" + GetPrefFilenameForErrors() + " not found.");
			}
		}

		public void Save()
		{
            if (!Directory.Exists(Path.GetDirectoryName(prefsFilename)))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(prefsFilename));
            }
			if (!encrypted)
			{
				xdoc.Save(prefsFilename);
			}
			else
			{
				SimpleAES encryptProvider = new SimpleAES();
				byte[] encryptedData = encryptProvider.Encrypt(xdoc.OuterXml);
				// FileMode.Create truncates any existing file before the encrypted bytes are
				// written.
				FileStream writestream = new FileStream(prefsFilename, FileMode.Create);
				BinaryWriter bw = new BinaryWriter(writestream);
				bw.Write(encryptedData, 0, encryptedData.Length);
				bw.Close();
			}
			// The file holds this document now; a save by the finalizer later could overwrite newer data.
			GC.SuppressFinalize(this);
		}

		protected XmlDocument GetXdoc()
		{
			return xdoc;
		}

		protected int GetVersion()
		{
			// A valid file has a root element named rootXnodeName with a "version" attribute
			// holding an integer of at least 1.
			XmlNode xnodePrefs = xdoc.SelectSingleNode("/" + rootXnodeName);
			if (xnodePrefs == null)
			{
				throw new Exception("Root XML node \"" + rootXnodeName + "\" is missing from the preference file" 
					+ GetPrefFilenameForErrors() + ".");
			}
			if (xnodePrefs.Attributes.Count == 0)
			{
				throw new Exception("Root XML node \"" + rootXnodeName + "\" has no \"version\" attribute in the preference file"
					+ GetPrefFilenameForErrors() + ".");
			}
			bool versionFound = false;
			int version = 0;
			foreach (XmlAttribute attr in xnodePrefs.Attributes)
			{
				if (attr.Name == "version")
				{
					try
					{
						// Text that is not a number leaves version at 0, so the check below
						// rejects it; for example, version="abc" is reported as invalid version 0.
						version = Convert.ToInt32(attr.Value);
					}
					catch (Exception)
					{
					}
					versionFound = true;
				}
			}
			if (!versionFound)
			{
				throw new Exception("Root XML node \"" + rootXnodeName + "\" has no \"version\" attribute in the preference file"
					+ GetPrefFilenameForErrors() + ".");
			}
			if (version < 1)
			{
				throw new Exception("Invalid version number " + version + " for the preference file" 
					+ GetPrefFilenameForErrors() + ".");
			}
			return version;
		}

		protected void WritePrimaryVal(string val, string xnodeName)
		{
			// The name goes straight into the XPath, so it must be a plain element name. The first
			// match is overwritten; otherwise a new element is appended.
			XmlNode xnode = xdoc.SelectSingleNode("/" + rootXnodeName + "/" + xnodeName);
			if (xnode != null)
			{
				xnode.InnerText = val;
			}
			else
			{
				AddPrimaryVal(val, xnodeName);
			}
		}

		protected void AddPrimaryVal(string val, string xnodeName)
		{
			XmlElement xnode = xdoc.CreateElement(xnodeName);
			XmlText xtext = xdoc.CreateTextNode(val);
			// The new element goes under whatever root the document has, so a root must already
			// exist. The base InitEmpty creates none, which leaves that job to a subclass.
			xdoc.DocumentElement.AppendChild(xnode);
			// LastChild is the element appended just before.
			xdoc.DocumentElement.LastChild.AppendChild(xtext);
		}

		protected string ReadPrimaryVal(string xnodeName)
		{
			XmlNode xnode = xdoc.SelectSingleNode("/" + rootXnodeName + "/" + xnodeName);
			if (xnode == null)
			{
				throw new Exception("No primary XML node named \"" + xnodeName
					+ "\" found in the preferences file" + GetPrefFilenameForErrors() + ".");
			}
			return xnode.InnerText;
		}

		protected bool TryReadPrimaryVal(string xnodeName, out string val)
		{
			try
			{
				val = ReadPrimaryVal(xnodeName);
				return true;
			}
			catch (Exception)
			{
				// Any failure, whether the node is missing or something else, gives an empty
				// string and false.
				val = "";
				return false;
			}
		}

		protected int ReadPrimaryIntVal(string xnodeName)
		{
			string strval = ReadPrimaryVal(xnodeName);
			// Text that is not an integer or is out of range makes Convert.ToInt32 throw; the Try
			// variant below turns that into false.
			return Convert.ToInt32(strval);
		}

		protected bool TryReadPrimaryIntVal(string xnodeName, out int val)
		{
			try
			{
				val = ReadPrimaryIntVal(xnodeName);
				return true;
			}
			catch (Exception)
			{
				val = 0;
				return false;
			}
		}

		protected string GetRootXnodeName()
		{
			return rootXnodeName;
		}

		protected string GetPrefFilenameForErrors()
		{
			if (outputFilenameInErrors)
			{
				// The result carries a leading space and quotes so that it fits into messages; for
				// example, it reads ` "prefs.xml"`.
				return " \"" + prefsFilename + "\"";
			}
			return "";
		}

		protected virtual void InitEmpty()
		{
			xdoc = new XmlDocument();
		}
	}
}
