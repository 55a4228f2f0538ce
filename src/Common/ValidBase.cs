/*
 * Base for values that carry a validity state and take their name from a data item descriptor.
 * State changes made through Valid, ValidState or Clear notify the owning element with the data
 * item's name. This happens only when the state really changes and both element and descriptor are
 * set. Copying, conversions and XML persistence are virtual hooks whose base versions return
 * false, null or 0.
 */
using System;

namespace Common
{
  public  class ValidBase
    {
        public DataItemDiscriptor DataItem { get { return dataItem; } }
        public string Name
        {
            get
            {
                if (dataItem != null)
                {
                    return dataItem.Name;
                }
                // Without a descriptor, Name is "Unknown", so Equals and GetHashCode treat all
                // such instances as having the same name.
                return "Unknown";

            }
        }

        //----------------------------------------------
        public virtual bool Valid
        {
            get
            {
                if(validState == TypeValidState.Valid)
                {
                   return true;
                }
                return false;
            }
            set
            {
                // Setting true moves to Valid and false moves to Clear. No notification is sent
                // when the state is already the target.
                if (value == true)
                {
                    if (validState != TypeValidState.Valid)
                    {
                        validState = TypeValidState.Valid;
                        SendChangeMessage();
                    }
                }
                else
                {
                   if(validState != TypeValidState.Clear)
                   {
                       validState = TypeValidState.Clear;
                       SendChangeMessage();
                   }
                }
            }
        }


        public TypeValidState ValidState 
        { 
            get { return validState; }
            set
            {
                // Unlike Valid, this setter can store any TypeValidState, and it still notifies
                // only on a real change.
                if (validState != value)
                {
                    validState = value;
                    SendChangeMessage();
                }
            }
        }
        //------------------------
        protected  DataItemDiscriptor dataItem;
        protected TypeValidState validState;

        protected  Element element;
        protected DataChangeLog dataChangeLog;
        //----------------------------------------------------------

        public ValidBase(DataItemDiscriptor dataItem, Element element)
        {
            this.dataItem = dataItem;
            this.element = element;
        }


        /// <summary>
        /// With no element or descriptor, state changes on such an instance send no change message.
        /// </summary>
        public ValidBase()
        { }


        public override bool Equals(object obj)
        {
            if (obj is ValidBase)
            {
                // Equality looks only at the name, the validity state, and the element and change
                // log as compared with ==. Nothing a derived type adds takes part.
                return (this.Name == (obj as ValidBase).Name) &&
                (this.validState == (obj as ValidBase).validState) &&
                (this.element == (obj as ValidBase).element) &&
                (this.dataChangeLog == (obj as ValidBase).dataChangeLog);
            }
            else
            {
                return base.Equals(obj);
            }
        }     
      public override int GetHashCode()
      {
          // Hashing by Name alone stays consistent with Equals, which requires equal names.
          return Name.GetHashCode();
      }


        public virtual bool Copy(ValidBase parVb) 
        {
            return false;
        }
        public virtual StringObject ToStringObject() 
        {
            return null;
        }
        public virtual StringObject ToStringObject(DataItemDiscriptor discriptor)
        {
            // Forwards to the parameterless overload, so a derived type that overrides only that
            // one serves both.
            return ToStringObject();
        }
        public virtual double ToDouble()
        {
            return 0;
        }
        public virtual void SetReplay(TypeReply replyType, byte replyValue) { }

        /// <summary>
        /// Same effect as setting Valid to false.
        /// </summary>
        public virtual void Clear()
        {
            if(validState != TypeValidState.Clear)
            {
               validState = TypeValidState.Clear;
               SendChangeMessage();
            }
        }

        protected void SendChangeMessage()
        {
            if ((element != null) && (dataItem != null))
            {
                // The element receives the data item's name so it can tell which item changed.
                element.SendChangeMessage(dataItem.Name);
            }
        }
        //==========================================================================0 

        public virtual bool WriteXml(System.Xml.XmlWriter writer)
        {
            return false;
        }

        public virtual bool ReadXml(System.Xml.XmlReader reader)
        {
            return false;
        }
    }
}
