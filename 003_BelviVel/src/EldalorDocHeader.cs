/*
 * Holds the header settings of a sheet configuration: back button, date and time display, font
 * sizes and headline. It is a leaf in the document tree: each child operation and Accept throw
 * NotImplementedException, so visitors and tree walkers must not call them on a header. Project is
 * resolved through the parent, and GetPosition always reports 0.
 */
using System;

namespace BelviVel
{
    [Serializable]
    public class EldalorDocHeader : EldalorDocBase
    {
        public override EldalorDocProject Project
        {
            get
            {
                // With no parent there is no project to reach, so null is returned instead of
                // throwing.
                if (Parent != null)
                {
                    return Parent.Project;
                }

                return null;
            }
        }

        public bool IsBackButtonSelected { get; set; }
        public string BackButtonLabel { get; set; }
        public bool IsShowDateSelected { get; set; }
        public bool IsShowTimeSelected { get; set; }

        /// <summary>
        /// Font and the two font sizes are plain values; nothing here checks them, so 0 or an empty
        /// font name is accepted.
        /// </summary>
        public string Font { get; set; }
        public int FontSize { get; set; }
        public int HeadLineFontSize { get; set; }
        public string SheetHeadline { get; set; }

        public string BackButtonSheetName { get; set; }

        /// <summary>
        /// BackButtonLabel always starts from the shared default text, whatever flags are passed.
        /// </summary>
        public EldalorDocHeader(bool isBackButtonSelected, bool isShowDateSelected, bool isShowTimeSelected, EldalorDocSheetConfiguration parent) : base(string.Empty, parent)
        {
            IsBackButtonSelected = isBackButtonSelected;
            IsShowDateSelected = isShowDateSelected;
            IsShowTimeSelected = isShowTimeSelected;
            BackButtonLabel = EldalorNavDocDefaultValues.backButtonLabel;
        }

        /// <summary>
        /// Defaults: back button shown, date and time hidden.
        /// </summary>
        public EldalorDocHeader(EldalorDocSheetConfiguration parent) : this(true, false, false, parent)
        {
        }

        public override void Add(EldalorDocBase eldalorDoc)
        {
            throw new NotImplementedException();
        }

        public override void InsertAt(int index, EldalorDocBase eldalorDoc)
        {
            throw new NotImplementedException();
        }

        public override void Remove(EldalorDocBase eldalorDoc)
        {
            throw new NotImplementedException();
        }

        public override void RemoveByGuid(Guid guid)
        {
            throw new NotImplementedException();
        }

        public override EldalorDocBase FindByGuid(Guid guid)
        {
            throw new NotImplementedException();
        }

        public override EldalorDocBase FindByName(string name)
        {
            throw new NotImplementedException();
        }

        public override EldalorDocBase CreateChild(string name)
        {
            throw new NotImplementedException();
        }

        public override EldalorDocBase CreateChild(string ctrlXmlToken, string name)
        {
            throw new NotImplementedException();
        }

        public override R Accept<R>(EldalorDocVisitor<R> visitor)
        {
            throw new NotImplementedException();
        }

        public override int GetPosition()
        {
            return 0;
        }
    }
}
