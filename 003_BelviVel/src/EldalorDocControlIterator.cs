using System.Collections;

namespace BelviVel
{
	/// <summary>
	/// Iterates recursive through the fapdocproject. So it goes through the controls of the control groups, charts, favourites, ...
	/// <remarks>Iteration is performed as chronologically is defined in the iterativ method</remarks>
	/// </summary>
	public class EldalorDocControlIterator : IEnumerable
	{
		#region Membervariables
		private EldalorDocProject m_EldalorDocProject;
		private IEldalorDocControlIteratorFilter m_filter;
		#endregion

		#region Properties
		/// <summary>
		/// Null assignments are ignored, so an existing project cannot be cleared through this
		/// property.
		/// </summary>
		public EldalorDocProject Project {
			set {
				if (value != null) {
					m_EldalorDocProject = value;
				}
			}
		}

		/// <summary>
		/// A null filter is ignored as well; with no filter set, every control is yielded.
		/// </summary>
		public IEldalorDocControlIteratorFilter Filter {
			set {
				if (value != null) {
					m_filter = value;
				}
			}
		}
		#endregion

		#region Constructors
		public EldalorDocControlIterator ()
		{
		}

		public EldalorDocControlIterator (EldalorDocProject Project)
		{
			this.Project = Project;
		}

		public EldalorDocControlIterator (EldalorDocProject Project, IEldalorDocControlIteratorFilter Filter)
		{
			this.Project = Project;
			this.Filter = Filter;
		}
		#endregion

		/// <summary>
		/// Iterative method
		/// <remarks>The order is defined here. Means all controls of the building, favourites, charts and store-/timeswitches are first iterated.</remarks>
		/// </summary>
		public IEnumerator GetEnumerator ()
		{
			// Without a project the enumeration is empty.
			if (m_EldalorDocProject != null) {
				EldalorDocBuilding buil;
				EldalorDocLevel lev;
				EldalorDocRoom room;
				EldalorDocControlGroup ctrlGroup;
				EldalorDocControl ctrl;
				// Each level is cast without a check, so the tree must hold exactly building,
				// level, room, control group and control, or InvalidCastException is thrown.
				foreach (EldalorDocBase buildingNode in m_EldalorDocProject.Children) { //Project
					buil = (EldalorDocBuilding)buildingNode;
					foreach (EldalorDocBase levelNode in buil.Children) { //Building
						lev = (EldalorDocLevel)levelNode;
						foreach (EldalorDocBase roomNode in lev.Children) { //Level
							room = (EldalorDocRoom)roomNode;
							foreach (EldalorDocBase groupNode in room.Children) { //Room
								ctrlGroup = (EldalorDocControlGroup)groupNode;
								foreach (EldalorDocBase controlNode in ctrlGroup.Children) { //ControlGroup
									ctrl = (EldalorDocControl)controlNode;
									if (m_filter == null) {
										yield return ctrl;
									} else {
										if (m_filter.Match (ctrl)) {
											yield return ctrl;
										}
									}
								}
							}
						}
					}
				}
				//controls of favourites
				EldalorDocControl favCtrl;
				// Favourites come after all building controls; the fixed order is favourites, time
				// switches, store scenes, then charts.
				foreach (EldalorDocBase fb in m_EldalorDocProject.SheetConfiguartion.Favourites.Children) {
					favCtrl = (EldalorDocControl)fb;
					if (m_filter == null) {
						yield return favCtrl;
					} else {
						if (m_filter.Match (favCtrl)) {
							yield return favCtrl;
						}
					}
				}
				
				//controls of timeswitches
				EldalorDocControl tsCtrl;
				foreach (EldalorDocBase fb in m_EldalorDocProject.TimeSwitches.Children) {
					tsCtrl = (EldalorDocControl)fb;
					if (m_filter == null) {
						yield return tsCtrl;
					} else {
						if (m_filter.Match (tsCtrl)) {
							yield return tsCtrl;
						}
					}
				}
				
				//controls of store scenes
				EldalorDocControl ssCtrl;
				foreach (EldalorDocBase fb in m_EldalorDocProject.StoreScenes.Children) {
					ssCtrl = (EldalorDocControl)fb;
					if (m_filter == null) {
						yield return ssCtrl;
					} else {
						if (m_filter.Match (ssCtrl)) {
							yield return ssCtrl;
						}
					}
				}
				
				//controls of charts
				EldalorDocControl chartCtrl;
				// Charts are yielded as controls too, but the controls linked through their
				// connections are not walked.
				foreach (EldalorDocBase fb in m_EldalorDocProject.Charts.Children) {
					chartCtrl = (EldalorDocControl)fb;
					if (m_filter == null) {
						yield return chartCtrl;
					} else {
						if (m_filter.Match (chartCtrl)) {
							yield return chartCtrl;
						}
					}
				}
			}
		}
	}
}
