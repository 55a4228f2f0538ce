/*
 * Collects warnings, errors and infos about elements in a lazily created list, can log entries as
 * they are added, and shows them in a result dialog. An ErrorItem holds one message: its class, a
 * resource key and an English text, a source element or source text, and room and device details.
 * From these it builds its display text and its logbook record. ErrorContainer provides add
 * methods that create items, some only when an equal item is not yet present, and opens the dialog
 * on the UI thread of a given control.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Common.Forms;

namespace Common
{
    public class ErrorItem
    {
        public enum TypeErrorClass
        {
            /// <summary>
            /// Warning is 0, the default value of this enum.
            /// </summary>
            Warning = 0,
            Error = 1,
            Info = 2
        }

        public TypeErrorClass errorClass;
        /// <summary>
        /// The empty defaults are overwritten by the constructors, which may store null.
        /// </summary>
        public string textTranslate = string.Empty;
        public string textEng = string.Empty;
        public Element source;
        public string sourceText;
        public Element subSource;
        public string room = string.Empty;
        public string relatedDevice = string.Empty;

        public ErrorItem(TypeErrorClass parErrorClass, string parTextTranslate, string parTextEng, Element parSource, string parRoom, string parRelatedDevice, string parSourceText)
        {
            this.errorClass = parErrorClass;
            this.textTranslate = parTextTranslate;
            this.textEng = parTextEng;
            this.source = parSource;
            this.room = parRoom;
            this.relatedDevice = parRelatedDevice;
            this.sourceText = parSourceText;
        }
        /// <summary>
        /// This overload sets subSource but leaves relatedDevice empty and sourceText null.
        /// </summary>
        public ErrorItem(TypeErrorClass parErrorClass, string parTextTranslate, string parTextEng, Element parSource, Element parSubSource, string parRoom)
        {
            this.errorClass = parErrorClass;
            this.textTranslate = parTextTranslate;
            this.textEng = parTextEng;
            this.source = parSource;
            this.subSource = parSubSource;
            this.room = parRoom;
        }

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            // The room is prefixed in brackets; for example, room "Hall" with the text "Short
            // circuit" gives "[Hall] Short circuit".
            if (!string.IsNullOrEmpty(this.room))
            {
                builder.Append("[");
                builder.Append(this.room);
                builder.Append("] ");
            }
            string errorText = this.GetErrorText();
            if (!string.IsNullOrEmpty(errorText))
            {
                builder.Append(errorText);
            }
            return builder.ToString();
        }

        public string GetErrorText()
        {
            StringBuilder builder = null;
                // The resource key takes precedence: when textTranslate is set, its resource text
                // is used and textEng is ignored; with neither set, the result is an empty string.
                if (!string.IsNullOrEmpty(this.textTranslate))
                {
                    if (builder == null)
                    {
                        builder = new StringBuilder();
                    }
                    builder.Append(Resource.GetString(this.textTranslate));
                }
                else if (!string.IsNullOrEmpty(this.textEng))
                {
                    if (builder == null)
                    {
                        builder = new StringBuilder();
                    }
                    builder.Append(this.textEng);
                }
            return builder == null ? string.Empty : builder.ToString();
        }

        public void WriteToLogFile()
        {
            // NONE remains only if errorClass holds a value outside the three named ones.
            LogbookTypes.RaiseCategory category = LogbookTypes.RaiseCategory.NONE;
            switch (this.errorClass)
            {
                case TypeErrorClass.Error:
                   category = LogbookTypes.RaiseCategory.ERROR;
                   break;
                case TypeErrorClass.Info:
                    category = LogbookTypes.RaiseCategory.INFO;
                    break;
                case TypeErrorClass.Warning:
                    category = LogbookTypes.RaiseCategory.WARNING;
                    break;
            }
            string src = string.Empty;
            // The source is named by the element's full title, or by its ToString when the title
            // is empty, or else by the source text; a sub-source's title is appended after " - ".
            if (this.source != null)
            {
                src = this.source.TitelFull.Text;
                if (string.IsNullOrEmpty(src))
                {
                    src = this.source.ToString();
                }
            }
            else if (!string.IsNullOrEmpty(this.sourceText))
            {
                src = sourceText;
            }
            if (this.subSource != null)
            {
                src = src + " - " + this.subSource.TitelFull.Text;
            }
            string reason = string.Empty;
            // The reason is the English text followed by the room in parentheses when both are
            // set, only the room when there is no English text, and empty when there is English
            // text but no room.
            if (!string.IsNullOrEmpty(this.textEng) && !string.IsNullOrEmpty(this.room))
            {
                reason = this.textEng + " (" + this.room + ")";
            }
            else if (string.IsNullOrEmpty(this.textEng))
            {
                reason = this.room;
            }
            // GetErrorText supplies the message, so the translated text is logged whenever a
            // resource key is set.
            ProtocolCenter.Add(category, LogbookTypes.Logging.FILE, src, this.GetErrorText(), reason);
        }
    }

    public class ErrorContainer
    {
        /// <summary>
        /// Null until the first item is added; Count, Clear, GetItem and ToString allow for that
        /// state.
        /// </summary>
        public List<ErrorItem> daten;
        /// <summary>
        /// When set, most add methods log the new item. The two-argument AddWarning never logs, and
        /// Add, used when merging containers, logs only error-class items.
        /// </summary>
        public bool flagWriteErrorToLog;

        public int Count
        {
            get
            {
                return this.daten == null ? 0 : this.daten.Count;
            }
        }

        public ErrorContainer()
        {
        }

        public ErrorContainer(bool parFlagWriteErrorToLog)
        {
            this.flagWriteErrorToLog = parFlagWriteErrorToLog;
        }

        /// <summary>
        /// This constructor leaves flagWriteErrorToLog false, so the initial error is not logged.
        /// </summary>
        public ErrorContainer(string parTextTranslate, string parTextEng, Element parSource)
        {
            this.AddError(parTextTranslate, parTextEng, parSource, string.Empty);
        }

        public void Clear()
        {
            if (this.daten != null)
            {
                this.daten.Clear();
            }
        }

        private void Add(ErrorItem parErrorItem)
        {
            if (parErrorItem != null)
            {
                if (daten == null)
                    this.daten = new List<ErrorItem>();
                if (this.flagWriteErrorToLog)
                {
                    if (parErrorItem.errorClass == ErrorItem.TypeErrorClass.Error)
                    {
                        parErrorItem.WriteToLogFile();
                    }
                }
                this.daten.Add(parErrorItem);
            }
        }

        public void AddErrorContainer(ErrorContainer parErrorContainer)
        {
            if(parErrorContainer != null)
            {
                for (int i = 0; i < parErrorContainer.Count; i++)
                {
                    // The items are added by reference, so both containers afterwards hold the
                    // same ErrorItem objects.
                    this.Add(parErrorContainer.GetItem(i));
                }
            }
        }

        public void AddWarning(string info, Element source)
        {
            if (daten == null)
                this.daten = new List<ErrorItem>();
            this.daten.Add(new ErrorItem(ErrorItem.TypeErrorClass.Warning, string.Empty, info, source, string.Empty, string.Empty, null));
        }
        
        public void AddWarning(string parTextTranslate, string parTextEng, Element parSource, string parRoom, string parRelatedDevice)
        {
            if (daten == null)
                this.daten = new List<ErrorItem>();
            ErrorItem item = new ErrorItem(ErrorItem.TypeErrorClass.Warning, parTextTranslate, parTextEng, parSource, parRoom, parRelatedDevice, null);
            if (this.flagWriteErrorToLog)
            {
                item.WriteToLogFile();
            }
            this.daten.Add(item);
        }

        public void AddWarningIfNotExist(string info, Element source)
        {
            if (daten == null)
                this.daten = new List<ErrorItem>();
            // An existing warning counts as a duplicate only with the same English text and the
            // very same source object; an error with that text does not block the warning.
            for (int i = 0; i < daten.Count; i++)
            {
                if (daten[i].errorClass == ErrorItem.TypeErrorClass.Warning
                        && daten[i].textEng == info
                        && object.ReferenceEquals(daten[i].source, source))
                    return;
            }
            ErrorItem item = new ErrorItem(ErrorItem.TypeErrorClass.Warning, string.Empty, info, source, string.Empty, string.Empty, null);
            if (this.flagWriteErrorToLog)
            {
                item.WriteToLogFile();
            }
            daten.Add(item);
   
        }

        public void AddWarningIfNotExist(string parTextTranslated, string parTextEng, Element parSource)
        {
            if (daten == null)
                this.daten = new List<ErrorItem>();
            for (int i = 0; i < daten.Count; i++)
            {
                // object.Equals uses the source's own Equals when both sources are non-null,
                // unlike the reference check in the two-argument overload; the resource key must
                // match as well.
                if (daten[i].errorClass == ErrorItem.TypeErrorClass.Warning
                    && daten[i].textTranslate == parTextTranslated
                        && daten[i].textEng == parTextEng
                        && object.Equals(daten[i].source, parSource))
                    return;
            }
            ErrorItem item = new ErrorItem(ErrorItem.TypeErrorClass.Warning, parTextTranslated, parTextEng, parSource, string.Empty, string.Empty, null);
            if (this.flagWriteErrorToLog)
            {
                item.WriteToLogFile();
            }
            daten.Add(item);

        }

        public void AddError(string info, Element source)
        {
            if (daten == null)
                this.daten = new List<ErrorItem>();
            ErrorItem item = new ErrorItem(ErrorItem.TypeErrorClass.Error, string.Empty, info, source, string.Empty, string.Empty, null);
            if (this.flagWriteErrorToLog)
            {
                item.WriteToLogFile();
            }
            this.daten.Add(item);
        }

        public void AddError(string parTextTranslated, string parTextEng, Element parSource)
        {
            this.AddError(parTextTranslated, parTextEng, parSource, string.Empty);
        }

        public void AddErrorIfNotExist(string parTextTranslated, string parTextEng, Element parSource)
        {
            if (this.daten == null)
                this.daten = new List<ErrorItem>();
            for (int i = 0; i < daten.Count; i++)
            {
                // Only existing errors are compared, so a warning with the same texts does not
                // stop the error from being added.
                if (daten[i].errorClass == ErrorItem.TypeErrorClass.Error
                    && daten[i].textTranslate == parTextTranslated
                        && daten[i].textEng == parTextEng
                        && object.Equals(daten[i].source, parSource))
                    return;
            }
            this.AddError(parTextTranslated, parTextEng, parSource);
        }

        public void AddErrorIfNotExist(string parTextTranslated, string parTextEng, string parSourceText)
        {
            if (daten == null)
                this.daten = new List<ErrorItem>();
            for (int i = 0; i < daten.Count; i++)
            {
                if (daten[i].errorClass == ErrorItem.TypeErrorClass.Error
                    && daten[i].textTranslate == parTextTranslated
                        && daten[i].textEng == parTextEng
                        && daten[i].sourceText == parSourceText)
                    return;
            }
            // No element is stored, so later duplicate checks and the log identify the source only
            // by its text.
            this.AddError(parTextTranslated, parTextEng, null, string.Empty, string.Empty, parSourceText);
        }

        public void AddError(string parTextTranslated, string parTextEng, Element parSource, Element parSubSource)
        {
            if (daten == null)
                this.daten = new List<ErrorItem>();
            ErrorItem item = new ErrorItem(ErrorItem.TypeErrorClass.Error, parTextTranslated, parTextEng, parSource, parSubSource, string.Empty);
            if (this.flagWriteErrorToLog)
            {
                item.WriteToLogFile();
            }
            this.daten.Add(item);
        }

        public void AddError(string parTextTranslated, string parTextEng, Element parSource, string parRoom)
        {
            AddError(parTextTranslated, parTextEng, parSource, parRoom, string.Empty, null);
        }

        public void AddError(string parTextTranslated, string parTextEng, Element parSource, string parRoom, string parRelatedDevice)
        {
            AddError( parTextTranslated,  parTextEng,  parSource,  parRoom,  parRelatedDevice, null);
        }

        public void AddError(string parTextTranslated, string parTextEng, Element parSource, string parRoom, string parRelatedDevice, string parSourceText)
        {
            if(daten == null)
                this.daten = new List<ErrorItem>();
            ErrorItem item = new ErrorItem(ErrorItem.TypeErrorClass.Error, parTextTranslated, parTextEng, parSource, parRoom, parRelatedDevice, parSourceText);
            if (this.flagWriteErrorToLog)
            {
                item.WriteToLogFile();
            }
            this.daten.Add(item);
        }

        public bool ExistError()
        {
            // Any entry counts, so warnings and infos also make this return true.
            if (this.daten != null && this.daten.Count > 0)
            {
                return true;
            }
            return false;
        }

        public ErrorItem GetItem(int index)
        {
            // An index at or past Count returns null, as does a container whose list was never
            // created.
            if (this.daten != null && index < daten.Count)
                return this.daten[index];
            return null;
        }

        public override string ToString()
        {
            StringBuilder builder = null;
            if (this.daten != null)
            {
                for (int i = 0; i < this.daten.Count; i++)
                {
                    string errorText = this.daten[i].GetErrorText();
                    // GetErrorText never returns null, so every item adds a separator; for
                    // example, items with the texts "A", "" and "B" give "A, , B".
                    if (errorText != null)
                    {
                        if (builder == null)
                        {
                            builder = new StringBuilder();
                        }
                        else
                        {
                            builder.Append(", ");
                        }
                        builder.Append(errorText);
                    }
                }
            }
            if (builder != null)
            {
                return builder.ToString();
            }
            return string.Empty;
        }

       
        delegate void TypeDlgOpenResultDialog(bool parFlagDaliDeviceInfos);

        public void OpenResultDialog(Control parControl, bool parFlagDaliDeviceInfos)
        {
            try
            {
                    // Invoke runs the dialog synchronously on the control's thread, so the calling
                    // thread waits until the dialog is closed.
                    if (parControl.InvokeRequired)
                    {
                        TypeDlgOpenResultDialog doit = new TypeDlgOpenResultDialog(DlgOpenResultDialog);
                        parControl.Invoke(doit, new object[] {parFlagDaliDeviceInfos});
                    }
                    else
                    {
                        this.DlgOpenResultDialog(parFlagDaliDeviceInfos);
                    }
            }
            catch (Exception e)
            {
                // Exceptions raised while marshalling or showing the dialog are reported here and
                // not passed on to the caller.
                errorOut.Report(e, errorOut.ShowType.ErrorDebug);
            }

        }

        private void DlgOpenResultDialog(bool parFlagDaliDeviceInfos)
        {
            // The dialog opens only when at least one entry exists, and it is disposed explicitly
            // because a form shown with ShowDialog is not disposed when it closes.
            if (this.ExistError())
            {
                ErrorContainerResultForm dialog = new ErrorContainerResultForm();
                dialog.SetData(this, parFlagDaliDeviceInfos);
                dialog.ShowDialog();
                dialog.Dispose();
            }
        }
    }
}
