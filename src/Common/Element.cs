using System;
using System.Collections.Generic;

namespace Common
{
    /// <summary>
    /// Node of the element tree: children in container, users (parents) in users, names, titles,
    /// change messages, data items, XML and scanning. The virtual members have plain defaults.
    /// </summary>
    public class Element
    {
        public string name = "Element";
        public string xmlName = "Element";
        public ValidString guid;
        public ValidString titel;
        public List<Element> container;
        protected List<Element> users;
        private List<Element> childrenRead;
        public ChangeMessageListener changeMessageListener = new ChangeMessageListener();
        public bool generateToStringMessageWithCountChange;
        public bool isClearable;

        public Element()
        {
            guid = new ValidString(new DataItemDiscriptor("guid"), this);
            titel = new ValidString(new DataItemDiscriptor("titel"), this);
        }

        public string Name { get { return name; } }
        public string XmlName { get { return xmlName; } }
        public virtual ValidString Titel { get { return titel; } }
        public virtual ValidString TitelFull { get { return titel; } }
        public virtual string TitelBase { get { return name; } }

        public int Count { get { return container == null ? 0 : container.Count; } }
        public int UserCount { get { return users == null ? 0 : users.Count; } }

        public Element GetElement(int index)
        {
            if (container != null && index >= 0 && index < container.Count)
                return container[index];
            return null;
        }

        public Element UserGetElement(int index)
        {
            if (users != null && index >= 0 && index < users.Count)
                return users[index];
            return null;
        }

        public bool Contains(Element item)
        {
            return container != null && container.Contains(item);
        }

        public int Add(Element item)
        {
            return Add(item, TypeMessageFilter.Nothing, null);
        }

        public int Add(Element item, TypeMessageFilter messageFilter)
        {
            return Add(item, messageFilter, null);
        }

        /// <summary>
        /// Appends the child and makes this element its user. A filter other than Nothing hands the
        /// child's messages on to this element's listeners.
        /// </summary>
        public virtual int Add(Element item, TypeMessageFilter messageFilter, StringContainer changeMessageFilter)
        {
            if (item == null)
                return -1;
            if (container == null)
                container = new List<Element>();
            container.Add(item);
            if (item.users == null)
                item.users = new List<Element>();
            item.users.Add(this);
            if (messageFilter != TypeMessageFilter.Nothing)
                item.changeMessageListener.Add(this.ForwardChangeMessage, messageFilter, changeMessageFilter, name);
            SendMessage(new ChangeMessage(item, TypeMessage.AddElement));
            if (generateToStringMessageWithCountChange)
                SendChangeMessage("toString");
            return container.Count - 1;
        }

        public int Delete(Element item)
        {
            return Delete(item, true, false, false);
        }

        /// <summary>
        /// Removes the child and returns its former index, -1 when it is not held. With
        /// lastSurvive the last child is kept.
        /// </summary>
        public virtual int Delete(Element item, bool flagSendMessage, bool blockToStringMessage, bool lastSurvive)
        {
            int index = container == null ? -1 : container.IndexOf(item);
            if (index < 0 || (lastSurvive && container.Count == 1))
                return -1;
            container.RemoveAt(index);
            if (item.users != null)
                item.users.Remove(this);
            item.changeMessageListener.Remove(this.ForwardChangeMessage);
            if (flagSendMessage)
                SendMessage(new ChangeMessage(item, TypeMessage.RemoveElement));
            if (generateToStringMessageWithCountChange && !blockToStringMessage)
                SendChangeMessage("toString");
            return index;
        }

        /// <summary>
        /// Hands a message heard from a child, with every message chained behind it, on to this
        /// element's listeners, one jump further.
        /// </summary>
        internal void ForwardChangeMessage(ChangeMessage message)
        {
            for (; message != null; message = message.chain)
            {
                SendMessage(new ChangeMessage(message));
            }
        }

        /// <summary>
        /// Queues the message with this element's listener when someone listens.
        /// </summary>
        public void SendMessage(ChangeMessage message)
        {
            if (changeMessageListener.ExistListener())
            {
                message.changeMessageListener = changeMessageListener;
                if (message.source == null)
                    message.source = this;
                ChangeMessageCenter.SendChangeMessage(message);
            }
        }

        public void SendChangeMessage(string name)
        {
            SendMessage(new ChangeMessage(this, TypeMessage.ChangeValue, name));
        }

        public virtual void SendChangeMessageUpdate(Element item)
        {
            item.SendChangeMessage("toString");
        }

        /// <summary>
        /// The first user (upwards, recursively) whose xmlName matches; index counts the matches.
        /// </summary>
        public Element UserGetElementByXmlName(string xmlName)
        {
            return UserGetElementByXmlName(xmlName, 0);
        }

        public Element UserGetElementByXmlName(string xmlName, int index)
        {
            int found = 0;
            return FindByXmlName(xmlName, index, ref found, true);
        }

        /// <summary>
        /// The index-th element below this one (depth first) whose xmlName matches.
        /// </summary>
        public Element GetElementByXmlName(string xmlName, int index)
        {
            int found = 0;
            return FindByXmlName(xmlName, index, ref found, false);
        }

        private Element FindByXmlName(string xmlName, int index, ref int found, bool upward)
        {
            List<Element> list = upward ? users : container;
            for (int i = 0; list != null && i < list.Count; i++)
            {
                Element element = list[i];
                if (element.xmlName == xmlName && found++ == index)
                    return element;
                Element result = element.FindByXmlName(xmlName, index, ref found, upward);
                if (result != null)
                    return result;
            }
            return null;
        }

        public virtual Element MakeClone(string parCopyExtension)
        {
            return null;
        }

        public override string ToString()
        {
            if (titel != null && titel.Valid)
                return titel.Text;
            return name;
        }

        #region Data items

        public virtual ValidBase GetParameterByName(string name)
        {
            return null;
        }

        public virtual DataItemDiscriptor GetDataItemDiscriptorByName(string parName)
        {
            DataItemDiscriptorList list = new DataItemDiscriptorList();
            FillDataItemDiscriptorList(list, false, 1, 1);
            return list.GetDataItemByName(parName);
        }

        public virtual StringObject GetDataItemStringObject(DataItemDiscriptor discriptor)
        {
            return null;
        }

        /// <summary>
        /// The data item of that name as text, asked with this element's descriptor of the name
        /// (a plain one when it lists none).
        /// </summary>
        public StringObject GetDataItemStringObject(string parName)
        {
            DataItemDiscriptor discriptor = GetDataItemDiscriptorByName(parName);
            return GetDataItemStringObject(discriptor ?? new DataItemDiscriptor(parName));
        }

        public virtual void FillDataItemDiscriptorList(DataItemDiscriptorList list, bool onlyDefault, int deep, int deepMax)
        {
        }

        public virtual void FillDataItemDiscriptorList(DataItemDiscriptorList list, bool onlyDefault, int deep, int deepMax, object tag)
        {
            FillDataItemDiscriptorList(list, onlyDefault, deep, deepMax);
        }

        public virtual void CaptureValueRange(string parName, ref ValueRange valueRange, bool parRealChanged)
        {
        }

        public virtual bool CheckDataItem(string parName, DataItemDiscriptor parDiscriptor, ref string parValueString, ref string parError)
        {
            return false;
        }

        public virtual bool SetDataItem(string parName, DataItemDiscriptor parDiscriptor, ref string parValueString, ref string parError)
        {
            return false;
        }

        public virtual void SetInvalid(DataItemDiscriptorList parList, object parTag)
        {
        }

        public virtual void RemoveExistingDataItemDiscriptors(StringContainer parList)
        {
        }

        public virtual bool ExistProperty(string parName, bool parOnlyIfWritePossible)
        {
            return false;
        }

        #endregion

        #region XML

        public virtual bool WriteCheckAttributeXmlExisting()
        {
            return false;
        }

        public virtual int WriteAttributeXml(System.Xml.XmlWriter writer)
        {
            return 0;
        }

        public virtual void ReadAttributeXml(System.Xml.XmlReader reader)
        {
        }

        public virtual int WriteAttributeXml(XmlWriter writer)
        {
            return WriteAttributeXml(writer.Xml);
        }

        public virtual void ReadAttributeXml(XmlReader reader)
        {
            ReadAttributeXml(reader.Xml);
        }

        /// <summary>
        /// Writes this element under its xmlName with its attributes and its children.
        /// </summary>
        public virtual void WriteXml(XmlWriter writer)
        {
            writer.Xml.WriteStartElement(xmlName);
            WriteAttributeXml(writer);
            for (int i = 0; i < Count; i++)
                container[i].WriteXml(writer);
            writer.Xml.WriteEndElement();
        }

        /// <summary>
        /// Reads this element's attributes and its children from the reader's current element;
        /// a child goes to the element GetContainerElement gives for its name, unknown ones are
        /// skipped. False when no element is found.
        /// </summary>
        public virtual bool ReadXml(XmlReader reader)
        {
            System.Xml.XmlReader xml = reader.Xml;
            if (xml.ReadState == System.Xml.ReadState.Initial)
                xml.MoveToContent();
            if (xml.NodeType != System.Xml.XmlNodeType.Element)
                return false;
            ReadAttributeXml(reader);
            xml.MoveToElement();
            if (xml.IsEmptyElement)
            {
                xml.Read();
                return true;
            }
            xml.Read();
            childrenRead = new List<Element>();
            while (xml.NodeType != System.Xml.XmlNodeType.EndElement && !xml.EOF)
            {
                if (xml.NodeType == System.Xml.XmlNodeType.Element)
                {
                    Element child = GetContainerElement(xml.Name, false, false);
                    if (child == null || !child.ReadXml(reader))
                        xml.Skip();
                }
                else
                {
                    xml.Read();
                }
            }
            xml.Read();
            return true;
        }

        /// <summary>
        /// The element that reads a child of this name: by default the first own child with it
        /// that this ReadXml has not handed out yet, so the n-th of a name reads into the n-th.
        /// </summary>
        public virtual Element GetContainerElement(string xmlName, bool autoTitel, bool makeGuid)
        {
            for (int i = 0; i < Count; i++)
            {
                if (container[i].xmlName == xmlName && (childrenRead == null || !childrenRead.Contains(container[i])))
                {
                    if (childrenRead != null)
                        childrenRead.Add(container[i]);
                    return container[i];
                }
            }
            return null;
        }

        #endregion

        #region Scanning

        /// <summary>
        /// Asks for the next sequence a scan needs for this element; by default there is nothing
        /// to ask.
        /// </summary>
        public virtual DaliCommunication.TypeQueryDataItemResult ScanStep(DaliCommunication.ScanManager_Base scanManager)
        {
            return DaliCommunication.TypeQueryDataItemResult.Ok;
        }

        /// <summary>
        /// Takes a sequence's result into this element; true when a further query follows. By
        /// default no result is taken.
        /// </summary>
        public virtual bool SetScanStepResult(DaliCommunication.ScanManager_Base scanManager, DaliCommunication.DaliSequence sequence)
        {
            return false;
        }

        #endregion
    }
}
