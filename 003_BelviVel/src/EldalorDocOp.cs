using System;

namespace BelviVel
{
    /// <summary>
    /// Undoable edit of the document. The element's owner (Executor) applies it and returns the
    /// operation that undoes it.
    /// </summary>
    public abstract class EldalorDocOp
    {
        /// <summary>
        /// The producers' names are aliases of the labels the executors switch on, so each pair
        /// has one value.
        /// </summary>
        public enum JSADocOpType
        {
            AddRooms = 0,
            AddControlGroups = 1,
            AddRoom = 3,
            AddBuilding = AddRoom,
            MoveFuture = 4,
            Move = MoveFuture,
            MoveTo = 5,
            Paste = 6,
            PasteLinked = 7,
            Remove = PasteLinked,
            ElementOverviewAllDelete = 8,
            SetElementInfos = ElementOverviewAllDelete,
            TimeSwitchOverviewAllDelete = 9,
            EditElementInfos = TimeSwitchOverviewAllDelete,
            QuicklinkAllDelete = 10,
            EditFooter = QuicklinkAllDelete,
            WeatherConfUpdate = 11,
            EditWeather = WeatherConfUpdate,
            MoveBack = 14,
            PageConfUpdateFunctions = 15
        }

        protected JSADocOpType m_OpType;

        public JSADocOpType OpType { get { return m_OpType; } }

        public virtual EldalorDocBase Element { get; set; }

        public EldalorDocProject CurrentProject { get; set; }

        /// <summary>
        /// The node whose Apply runs this operation.
        /// </summary>
        public EldalorDocBase Executor { get; set; }

        /// <summary>
        /// One-based position of the element among its siblings, as GetPosition and InsertAt count.
        /// </summary>
        public int Position { get; set; }

        /// <summary>
        /// A null element leaves project and position unset; the element goes through the virtual
        /// Element setter.
        /// </summary>
        protected EldalorDocOp(EldalorDocBase element)
        {
            if (element != null)
            {
                Element = element;
                Init();
            }
        }

        /// <summary>
        /// Takes project and position from Element; leaf kinds that do not implement them keep the
        /// current values.
        /// </summary>
        protected void Init()
        {
            EldalorDocBase element = Element;
            if (element == null)
            {
                return;
            }
            try { CurrentProject = element.Project; } catch (NotImplementedException) { }
            try { Position = element.GetPosition(); } catch (NotImplementedException) { }
        }

        public abstract bool IsDataValid();

        public virtual void SetOpType()
        {
        }
    }
}
