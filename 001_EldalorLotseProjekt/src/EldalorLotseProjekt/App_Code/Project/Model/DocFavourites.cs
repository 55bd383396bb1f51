using System;
using System.Collections.Generic;
using BelviVel;

namespace EldalorLotseProjekt.App_Code.Project.Model
{
  /// <summary>
  /// Favourites of the sheet configuration. Operations on the favourites run through the project's
  /// Apply; afterwards the registered handler gets the new list of favourites. The inverse runs
  /// here as well, so undo and redo reach the handler.
  /// </summary>
  [Serializable]
  public sealed class DocFavourites : EldalorDocFavourites
  {
    /// <summary>
    /// Largest number of favourites a sheet holds.
    /// </summary>
    public const int FAVOURITES_MAX_ITEMS = 5;

    /// <summary>
    /// Not serialized, so clones of the project carry no handler of the page that registered it.
    /// </summary>
    [NonSerialized]
    private Action<List<EldalorDocBase>> m_FavoritesChanged;

    public DocFavourites(EldalorDocBase theParent)
      : base(theParent)
    {
    }

    internal void SetFavoritesChangedHandler(Action<List<EldalorDocBase>> theHandler)
    {
      m_FavoritesChanged = theHandler;
    }

    /// <summary>
    /// Returns the inverse operation that the project gives back, or null without a project.
    /// </summary>
    public override EldalorDocOp Apply(EldalorDocOp theAktOp)
    {
      EldalorDocOp inverseOp = null;
      EldalorLotseProjekt.Controls.SheetConfiguration.FavouritesOperation insertOp =
        theAktOp as EldalorLotseProjekt.Controls.SheetConfiguration.FavouritesOperation;

      if (insertOp != null)
      {
        // New favourites are created here; the project has no case for them, so it is saved here.
        inverseOp = EldalorLotseProjekt.App_Code.BuildingStructure.Model.DocLevel.Saved(Project, insertOp.CreateFavourites(this));
      }
      else if (Project != null)
      {
        inverseOp = Project.Apply(theAktOp);
      }
      if (inverseOp != null)
      {
        inverseOp.Executor = this;
      }

      if (m_FavoritesChanged != null)
      {
        m_FavoritesChanged(Children);
      }

      return inverseOp;
    }
  }
}
