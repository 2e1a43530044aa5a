using System;
using System.Windows.Forms;
using System.Xml;

namespace Alsator.Utils
{
	/// <summary>
	/// Abstract base class for classes that report progress messages.
	/// 
	/// This class is designed to be used to output progress messages for the user.
	/// "Steps" are the sections of the program path that have an explicit beginning and 
	/// end.  We want to report when a step began and when a step is done.
	/// </summary>
	abstract class ProgProv
	{
		/// <summary>
		/// Holds the name of the open step; steps do not nest, so a second BeginStep before EndStep
		/// replaces the name.
		/// </summary>
		private string										curStepName = "";

		abstract public void ClearText();

		abstract public void AppendText(String txt);

		abstract public void Update();

		public void BeginStep(String name)
		{
			curStepName = name;
			AppendText("Action: " + curStepName + " - Starting.");
			Update();
		}

		public void EndStep(bool result)
		{
			EndStep(result, "");
		}

		public void EndStep(bool result, string text)
		{
			if (result)
			{
				AppendText("Action: " + curStepName + " - Successfully finished.");
			}
			else
			{
				AppendText("Action: " + curStepName + " - ERROR.");
			}
			// An empty text adds no "Server reports" line, which is what the one-argument EndStep
			// relies on.
			if (text != "")
			{
				AppendText("Server reports: " + text);
			}
			Update();
			// Resetting the name means an EndStep without a matching BeginStep reports a step with
			// an empty name.
			curStepName = "";
		}
	}

	/// <summary>
	/// Writes progress into a text box; Update repaints the form so lines show up during long work
	/// on the UI thread.
	/// </summary>
	class UiProgProv : ProgProv
	{
		Form										form = null;
		TextBox										edtText = null;

		public UiProgProv(Form form, TextBox edtText)
		{
			this.form = form;
			this.edtText = edtText;
		}

		override public void ClearText()
		{
			edtText.Clear();
		}

		override public void AppendText(String txt)
		{
            // we only add a linefeed if the edit box already has text in it, otherwise we'll get a blank
            //	line for the first output line
            if (edtText.Text != "")
            {
                edtText.AppendText("\r\n");
            }
			edtText.AppendText(txt);
		}

		override public void Update()
		{
			form.Update();
		}
	}

	/// <summary>
	/// Writes each output line as its own child element of xnodeParent; ClearText and Update do
	/// nothing, so earlier lines are kept.
	/// </summary>
	class XmlProgProv : ProgProv
	{
		XmlDocument								xdoc = null;
		XmlNode									xnodeParent = null;
		// we'll add child nodes of type xnodeName to xnodeParent for each line of text that's output
		string xnodeName;

		public XmlProgProv(XmlDocument xdoc, XmlNode xnodeParent, String xnodeName)
		{
			this.xdoc = xdoc;
			this.xnodeParent = xnodeParent;
			this.xnodeName = xnodeName;
		}

		override public void ClearText()
		{
		}

		override public void AppendText(String txt)
		{
			XmlElement xnodeOutputline = xdoc.CreateElement(xnodeName);
			XmlText xtextNode = xdoc.CreateTextNode(txt);
			xnodeParent.AppendChild(xnodeOutputline);
			// LastChild is the element appended just above, so the text goes into it.
			xnodeParent.LastChild.AppendChild(xtextNode);
		}

		override public void Update()
		{
		}
	}
}
