/*
 * Builds a sheet configuration that owns a header, a functions list, a footer and a favourites
 * list, each created in the constructor with this object as parent. Project resolves only when the
 * parent is an EldalorDocProject and is null otherwise.
 */
using System;
using System.Xml.Serialization;
using BelviVel;
using log4net;

namespace BelviVel
{
    [Serializable]
    public class EldalorDocSheetConfiguration : EldalorDocContainer
    {
        public EldalorDocFunctions Functions { get; set; }
        public EldalorDocFavourites Favourites { get; set; }
	public EldalorDocHeader Header { get; set; }
        public EldalorDocFooter Footer { get; set; }

        public EldalorDocSheetConfiguration()
        {
            CreateHeader();
            CreateEldalorDocFunctions();
            CreateFooter();
            Favourites = new EldalorDocFavourites(this);
        }

        private void CreateFooter()
        {
            Footer =new EldalorDocFooter("Footer", this);
        }

        private void CreateHeader()
        {
            Header = new EldalorDocHeader(this);
        }

        /// <summary>
        /// Replaces any existing Functions with a new instance parented here and returns it.
        /// </summary>
        internal EldalorDocFunctions CreateEldalorDocFunctions()
        {
            Functions =new EldalorDocFunctions(this);
            return Functions;
        }

        public override EldalorDocProject Project
        {
            get { return Parent as EldalorDocProject; }
        }
    }
}
