// Stand-in for Autodesk.AutoCAD.EditorInput.Jig, EntityJig, JigPrompts, the jig prompt options and SamplerStatus:
// Editor.Drag runs one sample of the jig: its prompt is answered from the script (a point "x,y[,z]", a distance or
// an angle as a number), then the jig updates its entity.
using System;
using System.Globalization;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.EditorInput
{
    public enum SamplerStatus { OK = 0, NoChange = 1, Cancel = 2 }

    public abstract class Jig
    {
        protected internal abstract SamplerStatus Sampler(JigPrompts prompts);
        protected internal abstract bool Update();
    }

    public abstract class EntityJig : Jig
    {
        protected EntityJig(Entity entity) { Entity = entity; }
        protected Entity Entity { get; }
        public Entity GetEntity() => Entity;
    }

    public abstract class JigPromptOptions : PromptOptions
    {
        protected JigPromptOptions(string message) : base(message) { }
        public Point3d BasePoint { get; set; }
        public bool UseBasePoint { get; set; }
    }

    public class JigPromptPointOptions : JigPromptOptions { public JigPromptPointOptions(string message) : base(message) { } }
    public class JigPromptDistanceOptions : JigPromptOptions { public JigPromptDistanceOptions(string message) : base(message) { } }
    public class JigPromptAngleOptions : JigPromptOptions { public JigPromptAngleOptions(string message) : base(message) { } }

    public class PromptDoubleResult : PromptResult
    {
        internal PromptDoubleResult(PromptStatus status, double value) : base(status, null) { Value = value; }
        public double Value { get; }
    }

    public class JigPrompts
    {
        private readonly Editor _editor;
        internal JigPrompts(Editor editor) { _editor = editor; }
        internal PromptStatus LastStatus { get; private set; } = PromptStatus.OK;

        public PromptPointResult AcquirePoint(JigPromptPointOptions options)
        {
            var result = Editor.ParsePoint(_editor.Ask(options.Message));
            LastStatus = result.Status;
            return result;
        }

        public PromptDoubleResult AcquireDistance(JigPromptDistanceOptions options) => AcquireDouble(options.Message);
        public PromptDoubleResult AcquireAngle(JigPromptAngleOptions options) => AcquireDouble(options.Message);

        private PromptDoubleResult AcquireDouble(string message)
        {
            var answer = _editor.Ask(message);
            bool ok = double.TryParse(answer, NumberStyles.Float, CultureInfo.InvariantCulture, out double value);
            LastStatus = ok ? PromptStatus.OK : PromptStatus.Cancel;
            return new PromptDoubleResult(LastStatus, value);
        }
    }

    public partial class Editor
    {
        /// <summary>Runs one sample of the jig and updates its entity; the prompt's status is the result.</summary>
        public PromptResult Drag(Jig jig)
        {
            var prompts = new JigPrompts(this);
            var status = jig.Sampler(prompts);
            if (status == SamplerStatus.Cancel || prompts.LastStatus == PromptStatus.Cancel) return new PromptResult(PromptStatus.Cancel, null);
            jig.Update();
            return new PromptResult(PromptStatus.OK, null);
        }

        /// <summary>Raised as the cursor moves; the stand-in has no cursor, so it is never raised.</summary>
        public event PointMonitorEventHandler PointMonitor;
    }

    public delegate void PointMonitorEventHandler(object sender, PointMonitorEventArgs e);

    public class PointMonitorEventArgs : EventArgs
    {
        public PointMonitorEventArgs(InputPointContext context) { Context = context; }
        public InputPointContext Context { get; }
    }

    public class InputPointContext
    {
        public Point3d ComputedPoint { get; set; }
        public FullSubentityPath[] GetPickedEntities() => new FullSubentityPath[0];
    }
}
