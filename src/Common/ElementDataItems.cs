/*
 * Extends Element with a list of ValidBase parameters that are looked up by name. Each override
 * searches this list first. The base Element implementation runs either when no parameter matches
 * or, for range capture, invalidation and descriptor removal, after the local parameters are
 * handled. Checking and setting values go through the DataItemEditor of the matching descriptor
 * when there is one. XML reading and writing and the validity check work on the list alone.
 */
using System;
using System.Collections.Generic;

namespace Common
{
    public class ElementDataItems : Element
    {
        // Objektvariablen für das Holen, Setzen und Prüfen von DataItems
        protected List<ValidBase> dataItems = new List<ValidBase>();

        public override ValidBase GetParameterByName(string name)
        {
            foreach (ValidBase parameter in this.dataItems)
            {
                // The first parameter whose name compares equal wins, so a later parameter with a
                // duplicate name is never returned; when none matches, the base class is searched.
                if (parameter.Name.CompareTo(name) == 0)
                {
                    return parameter;
                }
            }
            return base.GetParameterByName(name);
        }

        public override StringObject GetDataItemStringObject(DataItemDiscriptor discriptor)
        {
            for (int i = 0; i < this.dataItems.Count; i++)
            {
                ValidBase parameter = this.dataItems[i];
                if (parameter.Name.CompareTo(discriptor.Name) == 0)
                {
                    // When the parameter's descriptor has an editor, that editor formats the
                    // value; otherwise the parameter formats itself with the descriptor that was
                    // passed in.
                    if (parameter.DataItem != null && parameter.DataItem.DataItemEditor != null)
                    {
                        return parameter.DataItem.DataItemEditor.ToStringObject(parameter);
                    }
                    return parameter.ToStringObject(discriptor);
                }
            }
            return base.GetDataItemStringObject(discriptor);
        }

        /// <summary>
        ///  Ermittelt die Wertgrenzen für bearbeitbare numerische Elemente eines Daliobjektes.
        /// </summary>
        /// <param name="parName">Discriptor Name des bearbeitbaren numerischen Elementes</param>
        /// <param name="valueRange">Container mit den Wertgrenzen</param>
        /// <param name="parRealChanged">Indicator für Echtwertänderung</param>
        public override void CaptureValueRange(string parName, ref ValueRange valueRange, bool parRealChanged)
        {
            // With no range object, or when the change concerns a real value, the method returns
            // before anything is captured, so the base class is skipped as well.
            if (valueRange == null || parRealChanged)
                return;
            for (int i = 0; i < this.dataItems.Count; i++)
            {
                ValidBase parameter = this.dataItems[i];
                // Unlike the lookups, this loop does not stop at the first match, so every
                // parameter with this name adds its limits; afterwards the base class may add its
                // own limits to the same range.
                if (parameter.Name.CompareTo(parName) == 0)
                    valueRange.CaptureValidXxx(parameter);
            }
            base.CaptureValueRange(parName, ref valueRange, parRealChanged);
        }

        public override void SendChangeMessageUpdate(Element item)
        {
            // The cast to string picks the string overload of SendChangeMessage for the null
            // argument.
            item.SendChangeMessage((string)null);
        }

        public override bool CheckDataItem(string parName, DataItemDiscriptor parDiscriptor, ref string parValueString, ref string parError)
        {
            // GetParameterByName falls back to the base class, so a parameter defined there is
            // handled here too when its descriptor has an editor.
            ValidBase parameter = GetParameterByName(parName);
            if (parameter != null)
            {
                // Without a descriptor from the caller, the parameter's own descriptor is used; if
                // that has no editor either, the check falls through to the base class.
                if (parDiscriptor == null)
                    parDiscriptor = parameter.DataItem;
                if (parDiscriptor != null)
                {
                    if (parDiscriptor.DataItemEditor != null)
                    {
                        return parDiscriptor.DataItemEditor.CheckDataItem(ref parValueString, ref parError);
                    }
                }
            }
            return base.CheckDataItem(parName, parDiscriptor, ref parValueString, ref parError);
        }

        public override bool SetDataItem(string parName, DataItemDiscriptor parDiscriptor, ref string parValueString, ref string parError)
        {
            // Uses the same lookup and descriptor fallback as CheckDataItem, but also hands the
            // parameter to the editor so the editor can store the value in it.
            ValidBase parameter = GetParameterByName(parName);
            if (parameter != null)
            {
                if (parDiscriptor == null)
                    parDiscriptor = parameter.DataItem;
                if (parDiscriptor != null)
                {
                    if (parDiscriptor.DataItemEditor != null)
                    {
                        return parDiscriptor.DataItemEditor.SetDataItem(ref parValueString, ref parError, parameter);
                    }
                }
            }
            return base.SetDataItem(parName, parDiscriptor, ref parValueString, ref parError);
        }

        public override void SetInvalid(DataItemDiscriptorList parList, object parTag)
        {
            // A null list clears every local parameter. Otherwise only the parameters named in the
            // list are cleared, and the lookup can also reach parameters of the base class.
            if (parList == null)
            {
                foreach (ValidBase parameter in this.dataItems)
                {
                    parameter.Clear();
                }
            }
            else
            {
                for (int i = 0; i < parList.Count; i++)
                {
                    ValidBase parameter = this.GetParameterByName(parList[i].Name);
                    if (parameter != null)
                    {
                        parameter.Clear();
                    }
                }
            }
            base.SetInvalid(parList, parTag);
        }

        public override void RemoveExistingDataItemDiscriptors(StringContainer parList)
        {
            if (parList != null && parList.Count > 0)
            {
                // Walks backwards so that RemoveAt does not shift entries that are still to be
                // visited; the names of known parameters are removed before the base class sees
                // the rest of the list.
                for (int i = parList.Count - 1; i >= 0; i--)
                {
                    ValidBase parameter = GetParameterByName(parList[i]);
                    if (parameter != null)
                    {
                        parList.RemoveAt(i);
                    }
                }
            }
            base.RemoveExistingDataItemDiscriptors(parList);
        }

        public override bool ExistProperty(string parName, bool parOnlyIfWritePossible)
        {
            DataItemDiscriptorList list = new DataItemDiscriptorList();
            // Builds a new descriptor list on every call and stops at the first entry with the
            // name. With parOnlyIfWritePossible set, the result depends only on that entry's
            // ChangeItem flag.
            this.FillDataItemDiscriptorList(list, false, 3, 3, null);
            for (int i = 0; i < list.Count; i++)
            {
                DataItemDiscriptor discriptor = list[i];
                if (discriptor != null)
                {
                    if (discriptor.Name == parName)
                    {
                        if (parOnlyIfWritePossible)
                        {
                            if ((discriptor.Flags & TypeDataItemDescriptorFlags.ChangeItem) != 0)
                            {
                                return true;
                            }
                            else
                            {
                                return false;
                            }
                        }
                        return true;
                    }
                }
            }
            return false;
        }

        public override bool WriteCheckAttributeXmlExisting()
        {
            foreach (ValidBase parameter in this.dataItems)
            {
                // Returns true as soon as one local parameter is valid; the base class is not
                // consulted.
                if (parameter.Valid)
                    return true;
            }
            return false;
        }

        public override int WriteAttributeXml(System.Xml.XmlWriter writer)
        {
            int counter = 0;
            // The count covers only the parameters whose WriteXml reported that it wrote
            // something.
            foreach (ValidBase parameter in this.dataItems)
            {
                if (parameter.WriteXml(writer))
                    counter++;
            }
            return counter;
        }

        public override void ReadAttributeXml(System.Xml.XmlReader reader)
        {
            // Every parameter gets the same reader, in list order, and decides for itself what to
            // take from it.
            foreach (ValidBase parameter in this.dataItems)
            {
                parameter.ReadXml(reader);
            }
        }
    }
}
