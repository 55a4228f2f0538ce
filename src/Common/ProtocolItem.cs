using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace Common
{
    /** \ingroup logbook
     * \brief Item -> What is logged.
     *
     * For every item who should be logged an instance of the class ProtocolItem has to be created.
     * The class ProtocolItem combines the text-message with a "intelligent Error-classification" (Info, Error, Warning or
     * Protokoll), the source of the item and the current time.
     * The logging type defines how the error information has to be handled. Who Item should documented has to defined
     * them by the Conclude of a ProtocolItem.
     *
     * @ingroup logbook
     */
    public class ProtocolItem : Element
	{
		/// <summary>
		/// Time and time where the error is recognized
		/// </summary>
		public DateTime timeStamp = DateTime.Now;

		/// <summary>
		/// Indicates how the protocol-Item  should be handled inclduing graphical output:
		/// -ERROR Red, WARNING Orange, PROTOCOL Black (Could be used if messages alyways should be created)
		/// </summary>
		public LogbookTypes.RaiseCategory protocolType = LogbookTypes.RaiseCategory.NONE;

		/// <summary>
		/// Inidicates whether in logging where the error should be protocolled.
		///    Logging NONE
		///    Display ProtocolBook
		///    File ProtocolFile in current directory; ProtocolFile has no size limit
		///    DisplayFile ProtocolBook and ProtoFile both
		/// </summary>
		public LogbookTypes.Logging loggingType;

		/// <summary>
		/// Name Module/Class where the protocol Item was created
		/// </summary>
		public string source = String.Empty;

		/// <summary>
		/// Comment why the items was recorded (in a beginner-friendly-terminology)
		/// </summary>
		public string text = string.Empty;

		/// <summary>
		/// Additional comment (eg. write the name of the configfile which depends on a error)
		/// </summary>
		public string textAdditional = string.Empty;

		/// <summary>
		/// All handlers should be notify if the Item was deleted
		/// </summary>
		public List<EventHandler> quitNotifications;
		

		/// <summary>
		/// datapoints of an Element-Item-class
		/// </summary>
		public static DataItemDiscriptorList dataItemList = null;

		/// <summary>
		/// Initalizes the element's dataSet for itemList and sets the default width
		/// </summary>
		public static void InitClass() {
			if (dataItemList == null) {
				dataItemList = new DataItemDiscriptorList();

				// These names must match the cases in GetDataItemStringObject. The numbers are the
				// default column widths.
				dataItemList.list.Add(new DataItemDiscriptor("dateTime", 120));
				dataItemList.list.Add(new DataItemDiscriptor("type", 60));
				dataItemList.list.Add(new DataItemDiscriptor("destination", 60));
				dataItemList.list.Add(new DataItemDiscriptor("source", 120));
				dataItemList.list.Add(new DataItemDiscriptor("text", 500));
				dataItemList.list.Add(new DataItemDiscriptor("textAdditional", 500));
			}
		}
		private void SetItemElement() {
			this.xmlName = "ProtocolItem";
			this.name = "ProtocolItem";

			InitClass();
		}
		private void SetItemData(LogbookTypes.RaiseCategory parType, LogbookTypes.Logging parLogging, string parSource, string parTxt, string parTxtAdditional) {
			this.source = parSource;
			this.text = parTxt;
			this.textAdditional = parTxtAdditional;
			this.protocolType = parType;
			this.loggingType = parLogging;
		}

		/// <summary>
		/// Default construktor for an Item.
		/// </summary>
		public ProtocolItem() {
			SetItemElement();
			// The null arguments replace the empty-string initializers, so source, text and
			// textAdditional start out null.
			SetItemData(LogbookTypes.RaiseCategory.NONE, LogbookTypes.Logging.NONE, null, null, null);
		}

		/// <summary>
		/// Construktor for an Info-Item
		/// </summary>
		/// <param name="source"></param>
		/// <param name="text"></param>
		public ProtocolItem(string source, string text) {
			SetItemElement();
			SetItemData(LogbookTypes.RaiseCategory.NONE, LogbookTypes.Logging.NONE, source, text, null);
		}

		/// <summary>
		/// Constructor for an Item wtihout additional dialog interface
		/// </summary>
		/// <param name="parType"></param>
		/// <param name="parLogging"></param>
		/// <param name="source"></param>
		/// <param name="parTxt"></param>
		public ProtocolItem(LogbookTypes.RaiseCategory parType, LogbookTypes.Logging parLogging, string source, string parTxt) {
			SetItemElement();
			SetItemData(parType, parLogging, source, parTxt, null);
		}
		/// <summary>
		/// Constructor for an Item with an additional dialog interface
		/// </summary>
		/// <param name="parType"></param>
		/// <param name="parLogging"></param>
		/// <param name="source"></param>
		/// <param name="parTxt"></param>
		/// <param name="quitNotification"></param>
		public ProtocolItem(LogbookTypes.RaiseCategory parType, LogbookTypes.Logging parLogging, string source, string parTxt, EventHandler quitNotification) {
			SetItemElement();
			// This overload never sets textAdditional.
			SetItemData(parType, parLogging, source, parTxt, null);
			// At construction the list is always null, so it is always created here.
			if (quitNotifications == null) {
				quitNotifications = new List<EventHandler>();
			}
			quitNotifications.Add(quitNotification);
		}


		/// <summary>
		/// Constructor for an Item with an additional dialog interface
		/// </summary>
		/// <param name="parType"></param>
		/// <param name="parLogging"></param>
		/// <param name="source"></param>
		/// <param name="parTxt"></param>
		/// <param name="parTxtAdditional"></param>
		/// <param name="quitNotification"></param>
		public ProtocolItem(LogbookTypes.RaiseCategory parType, LogbookTypes.Logging parLogging, string source, string parTxt, string parTxtAdditional, EventHandler quitNotification) {
			SetItemElement();
			SetItemData(parType, parLogging, source, parTxt, parTxtAdditional);
			if (quitNotifications == null) {
				quitNotifications = new List<EventHandler>();
			}
			quitNotifications.Add(quitNotification);
		}
		/// <summary>
		/// Constructor for an Item wtihout additional dialog interface
		/// </summary>
		/// <param name="parType"></param>
		/// <param name="parLogging"></param>
		/// <param name="source"></param>
		/// <param name="parTxt"></param>
		/// <param name="parTxtAdditional"></param>
		public ProtocolItem(LogbookTypes.RaiseCategory parType, LogbookTypes.Logging parLogging, string source, string parTxt, string parTxtAdditional) {
			SetItemElement();
			SetItemData(parType, parLogging, source, parTxt, parTxtAdditional);
		}

		/// <summary>
		/// Constructor for Creating a Copy of an existion protocolitem
		/// </summary>
		/// <param name="pi"></param>
		public ProtocolItem(ProtocolItem pi) {
			SetItemElement();
			// Text and additional text are passed through Resource.GetString, so the copy holds
			// the resolved strings. The quitNotifications list is shared with the original, not
			// copied. The copy keeps the original's timeStamp.
			SetItemData(pi.protocolType, pi.loggingType, pi.source, ((pi.text != null) ? Resource.GetString(pi.text) : pi.text), ((pi.textAdditional != null) ? Resource.GetString(pi.textAdditional) : pi.textAdditional));
			quitNotifications = pi.quitNotifications;
			timeStamp = pi.timeStamp;
		}

		public override StringObject GetDataItemStringObject(DataItemDiscriptor discriptor) {
			StringObject res = null;

			// Unknown descriptor names return null.
			switch (discriptor.Name) {
				case "dateTime":
					res = new StringObject(this.timeStamp.ToString());
					break;
				case "type":
					res = new StringObject(this.protocolType.ToString());
					break;
				case "destination":
					res = new StringObject(this.loggingType.ToString());
					break;
				case "source":
					res = new StringObject(this.source);
					break;
				case "text":
					res = new StringObject(this.text);
					break;
				case "textAdditional":
					res = new StringObject(this.textAdditional);
					break;
			}
			return res;
		}

		public override void FillDataItemDiscriptorList(DataItemDiscriptorList list, bool onlyDefault, int deep, int deepMax) {
			if (deep <= deepMax && deep > 0) {
				list.AddList(ProtocolItem.dataItemList);
			}

			base.FillDataItemDiscriptorList(list, onlyDefault, deep, deepMax);
		}

		/// <summary>
		/// Standard interface for values of this element
		/// </summary>
		public override string ToString() {
			return Resource.GetString("IDS_Entry") + " [" + this.timeStamp.ToString() + "]: " + this.text;
		}

		/// <summary>
		/// Checks the current content of two protocol items to see whether they are equal
		/// </summary>
		/// <param name="parPi"></param>
		/// <returns></returns>
		public bool isEqual(ProtocolItem parPi) {
			// Texts are compared case-insensitively, and only when both sides are non-null; a null
			// on either side counts as a match. Source, time stamp and logging type are ignored.
			bool res = true;
			if (parPi == null) {
				res = false;
			}
			else {
				if (this.text != null && parPi.text != null) {
					res = res && ((string.Compare(this.text, parPi.text, true) == 0));
				}

				if (this.textAdditional != null && parPi.textAdditional != null) {
					res = res && (string.Compare(this.textAdditional, parPi.textAdditional, true) == 0);
				}
				res = res && (this.protocolType == parPi.protocolType);
			}
			return res;
		}

		#region Xml_Attribut_Methoden

		public override int WriteAttributeXml(XmlWriter writer) {

			// Null strings are written as empty attributes. loggingType is not written, so an item
			// that is read back keeps its default logging type.
			writer.Xml.WriteAttrDateTime("Date", timeStamp);

			writer.Xml.WriteAttributeString("Source", source != null ? source : "");

			writer.Xml.WriteAttributeString("Text", text != null ? text : "");

			writer.Xml.WriteAttributeString("TextAdditional", textAdditional != null ? textAdditional : "");

			writer.Xml.WriteAttributeString("Category", protocolType.ToString());
			return 0;
		}


		public override void ReadAttributeXml(XmlReader reader) {
			// A missing Date becomes DateTime.MinValue. Other missing attributes keep their
			// current values.
			reader.Xml.ReadAttrDateTime("Date", ref timeStamp, DateTime.MinValue);

			reader.Xml.ReadAttrString("Source", ref source, source);

			reader.Xml.ReadAttrString("Text", ref text, text);

			reader.Xml.ReadAttrString("TextAdditional", ref textAdditional, textAdditional);

			protocolType=(LogbookTypes.RaiseCategory)reader.Xml.ReadAttrEnum("Category", typeof(LogbookTypes.RaiseCategory), (int)protocolType);
		}

		#endregion
	}
}
