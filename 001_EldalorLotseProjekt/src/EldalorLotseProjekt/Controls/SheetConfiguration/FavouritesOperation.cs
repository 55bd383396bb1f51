using System.Collections.Generic;
using BelviVel;
using EldalorLotseProjekt.App_Code.Project.Model;
using EldalorLotseProjekt.Controls.PageRoom.ElementInfos;

namespace EldalorLotseProjekt.Controls.SheetConfiguration
{
    /// <summary>
    /// Inserts new favourites, one per visible ControlInfosUC row, into the project's favourites.
    /// The favourites container (Executor) creates them and returns the delete that undoes it.
    /// </summary>
    internal sealed class FavouritesOperation : EldalorDocOp
    {
        private ControlInfosUC[] controlInfos;

        public FavouritesOperation(DocProject project) : base((EldalorDocBase)null)
        {
            if (project == null)
            {
                return;
            }
            CurrentProject = project;
            if (project.SheetConfiguartion != null)
            {
                Executor = project.SheetConfiguartion.Favourites;
            }
            SetOpType();
        }

        public void SetControlInfos(ControlInfosUC[] value)
        {
            controlInfos = value;
        }

        /// <summary>
        /// Name and control type of each visible row; hidden rows are not part of the insert.
        /// </summary>
        public IList<KeyValuePair<string, string>> GetFavourites()
        {
            List<KeyValuePair<string, string>> favourites = new List<KeyValuePair<string, string>>();
            if (controlInfos != null)
            {
                foreach (ControlInfosUC info in controlInfos)
                {
                    if (info.Visible)
                    {
                        favourites.Add(new KeyValuePair<string, string>(info.TypeDropDownList.SelectedValue, info.Name.Trim()));
                    }
                }
            }
            return favourites;
        }

        /// <summary>
        /// Every visible row gets its error flag, so all wrong names are marked at once; the insert
        /// must also keep the favourites within DocFavourites.FAVOURITES_MAX_ITEMS.
        /// </summary>
        public override bool IsDataValid()
        {
            bool isValid = (controlInfos != null) && (Executor != null);
            int count = 0;
            if (controlInfos != null)
            {
                foreach (ControlInfosUC info in controlInfos)
                {
                    if (!info.Visible)
                    {
                        continue;
                    }
                    bool nameValid = NameValidator.IsValidEntryName(info.Name.Trim()) && info.TypeDropDownList.SelectedIndex > 0;
                    info.NameLabelUC.ShowError = !nameValid;
                    isValid = isValid && nameValid;
                    count++;
                }
            }
            EldalorDocContainer favourites = Executor as EldalorDocContainer;
            return isValid && count > 0 && favourites != null && (favourites.Children.Count + count <= DocFavourites.FAVOURITES_MAX_ITEMS);
        }

        /// <summary>
        /// Creates the favourites in the given container and returns the delete that removes them
        /// again; null when no row was taken.
        /// </summary>
        internal EldalorDocOp CreateFavourites(EldalorDocFavourites favourites)
        {
            List<EldalorDocBase> created = new List<EldalorDocBase>();
            foreach (KeyValuePair<string, string> favourite in GetFavourites())
            {
                EldalorDocBase child = favourites.CreateChild(favourite.Key, favourite.Value);
                if (child != null)
                {
                    created.Add(child);
                }
            }
            return created.Count > 0 ? new App_Code.BuildingStructure.Model.DocOpDelete(created) : null;
        }

        public override void SetOpType()
        {
            m_OpType = JSADocOpType.AddControlGroups;
        }
    }
}
