/*
 * Double-dispatch visitor over the document tree. Each node's Accept calls visitor.Visit(this),
 * and the compile-time type of this picks the overload, so a subclass that inherits Accept is
 * visited through its ancestor's overload. Every visitor must handle the structural nodes:
 * project, building, level, room and control group. Each control overload falls back to _Visit, so
 * a visitor can treat all controls in one method or override single types. MyVoid serves as the
 * result type for visitors that produce nothing.
 */
namespace BelviVel {
    /// <summary>
    /// sealed void type class
    /// </summary>
    public sealed class MyVoid {
        /// <summary>
        /// The private constructor and static instance make Void the only value of this type.
        /// </summary>
        private MyVoid() { }
        private static readonly MyVoid s_Void = new MyVoid();
        public static MyVoid Void { get { return s_Void; } }
    }

    /// <summary>
    /// abstract template class that provides the ability to iterate over the visualization graph
    /// in the EldalorNavigator document model(DOM)
    /// the visited classes are like EldalorDocProject, EldalorDocBuilding,... and represent the various
    /// FND element types
    /// </summary>
    /// <typeparam name="R">Generic Type R</typeparam>
    public abstract class EldalorDocVisitor<R> {
        public abstract R Visit(EldalorDocProject eldalorDocProject);
        public abstract R Visit(EldalorDocBuilding eldalorDocBuilding);        
        public abstract R Visit(EldalorDocLevel eldalorDocLevel);
        public abstract R Visit(EldalorDocRoom eldalorDocRoom);
        public abstract R Visit(EldalorDocControlGroup eldalorDocControlGroup);
        /// <summary>
        /// Each control overload forwards to _Visit unless a visitor overrides that specific type.
        /// </summary>
        public virtual R Visit(EldalorDocSwitch eldalorDocControl) { return _Visit(eldalorDocControl); }
        public virtual R Visit(EldalorDocSlatBlind eldalorDocControl) { return _Visit(eldalorDocControl); }
        public virtual R Visit(EldalorDocBasicRefValue eldalorDocControl) { return _Visit(eldalorDocControl); }
        public virtual R Visit(EldalorDocBasicRefValueOffset eldalorDocControl) { return _Visit(eldalorDocControl); }
        public virtual R Visit(EldalorDocControlMode eldalorDocControl) { return _Visit(eldalorDocControl); }
        public virtual R Visit(EldalorDocDimmer eldalorDocControl) { return _Visit(eldalorDocControl); }
        public virtual R Visit(EldalorDocMultiReadOnly eldalorDocControl) { return _Visit(eldalorDocControl); }
        public virtual R Visit(EldalorDocBlindControl eldalorDocControl) { return _Visit(eldalorDocControl); }
        public virtual R Visit(EldalorDocBinaryDisplay eldalorDocControl) { return _Visit(eldalorDocControl); }
        public virtual R Visit(EldalorDocTimeSwitch eldalorDocControl) { return _Visit(eldalorDocControl); }
        public virtual R Visit(EldalorDocCsChart eldalorDocControl) { return _Visit(eldalorDocControl); }
        public virtual R Visit(EldalorDocColourControl eldalorDocControl) { return _Visit(eldalorDocControl); }
        public virtual R Visit(EldalorDocTunableWhiteControl eldalorDocControl) { return _Visit(eldalorDocControl); }
        public virtual R Visit(EldalorDocAnalogKnob eldalorDocControl) { return _Visit(eldalorDocControl); }
        public virtual R Visit(EldalorDocDimmerKnob eldalorDocControl) { return _Visit(eldalorDocControl); }
        public virtual R Visit(EldalorDocStoreScene eldalorDocControl) { return _Visit(eldalorDocControl); }
        /// <summary>
        /// Quick links bypass _Visit and yield default(R) unless overridden.
        /// </summary>
        public virtual R Visit(EldalorDocQuickLink quickLink) { return default(R); }

        /// <summary>
        /// Catch-all for every control overload above. It returns default(R), which is null for
        /// reference types such as MyVoid.
        /// </summary>
        public virtual R _Visit(EldalorDocControl eldalorDocControl) { return default(R); }
    }

    /// <summary>
    /// abstract class that visits all EldalorNavigator DOM elements
    /// </summary>
    public abstract class EldalorDocDefaultVisitor : EldalorDocVisitor<MyVoid>
    {
        /// <summary>
        /// Structural visits here do nothing and do not descend into children; derived visitors
        /// override the ones they need.
        /// </summary>
        public override MyVoid Visit(EldalorDocProject eldalorDocProject)
        {
            return MyVoid.Void;
        }

        public override MyVoid Visit(EldalorDocBuilding eldalorDocBuilding)
        {
            return MyVoid.Void;
        }

        public override MyVoid Visit(EldalorDocLevel eldalorDocLevel)
        {
            return MyVoid.Void;
        }

        public override MyVoid Visit(EldalorDocRoom eldalorDocRoom)
        {
            return MyVoid.Void;
        }

        public override MyVoid Visit(EldalorDocControlGroup eldalorDocControlGroup)
        {
            return MyVoid.Void;
        }
    }
}
