/*
 * Holds five parallel groups of settings: blocks, pipes, pressure objects, COGO points and
 * alignments. Each group pairs a list of drawing object Handles with a FilterSettings, a vertex
 * buffer stored as text that defaults to "5", and an on/off flag that defaults to false. Every
 * property reads and writes its backing field directly, with no validation.
 */
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.C3D.Shared.Classes;
using System;
using System.Collections.Generic;

namespace TELBEZO.CIM.SheetGenerator.Classes.Models
{
    /// <summary>
    /// Under runtime serialization, which this attribute enables, the private fields rather than
    /// the properties are what get stored, so renaming or retyping a field changes the stored
    /// shape.
    /// </summary>
    [Serializable]
    public class MatchlineAvoidObjectType
    {
        /// <summary>
        /// Starts as an empty list so handles can be added without a null check, though the setter
        /// can still replace it with null.
        /// </summary>
        private List<Handle> _BlockHandles = new List<Handle>();
        /// <summary>
        /// Left null until assigned, unlike the handle list.
        /// </summary>
        private FilterSettings _FilterSettingsBlocks;
        /// <summary>
        /// Kept as a string, so parsing of the "5" default or a user value is left to whatever code
        /// consumes it.
        /// </summary>
        private string _VertexBufferBlock = "5";
        private bool _AvoidBlockVertices;

        /// <summary>
        /// The remaining groups repeat the block group's layout and defaults.
        /// </summary>
        private List<Handle> _PipeHandles = new List<Handle>();
        private FilterSettings _FilterSettingsPipe;
        private string _VertexBufferPipe = "5";
        private bool _AvoidPipeVertices;

        private List<Handle> _PressureHandles = new List<Handle>();
        private FilterSettings _FilterSettingsPressure;
        private string _VertexBufferPressure = "5";
        private bool _AvoidPressureVertices;

        private List<Handle> _CogoPointHandles = new List<Handle>();
        private FilterSettings _FilterSettingsCogoPoints;
        private string _VertexBufferCogoPoint = "5";
        private bool _AvoidCogoVertices;

        private List<Handle> _AlignHandles = new List<Handle>();
        private FilterSettings _FilterSettingsAlignments;
        private string _VertexBufferAlignment = "5";
        private bool _AvoidCrossAlignmentVertices;
        /// <summary>
        /// The setter stores the caller's list itself, so later changes to that list also change
        /// this object's contents.
        /// </summary>
        public List<Handle> BlockHandles { get => _BlockHandles; set => _BlockHandles = value; }
        public FilterSettings FilterSettingsBlocks { get => _FilterSettingsBlocks; set => _FilterSettingsBlocks = value; }
        public string VertexBufferBlock { get => _VertexBufferBlock; set => _VertexBufferBlock = value; }
        public bool AvoidBlockVertices { get => _AvoidBlockVertices; set => _AvoidBlockVertices = value; }

        public List<Handle> PipeHandles { get => _PipeHandles; set => _PipeHandles = value; }
        public FilterSettings FilterSettingsPipe { get => _FilterSettingsPipe; set => _FilterSettingsPipe = value; }
        public string VertexBufferPipe { get => _VertexBufferPipe; set => _VertexBufferPipe = value; }
        public bool AvoidPipeVertices { get => _AvoidPipeVertices; set => _AvoidPipeVertices = value; }

        public List<Handle> PressureHandles { get => _PressureHandles; set => _PressureHandles = value; }
        public FilterSettings FilterSettingsPressure { get => _FilterSettingsPressure; set => _FilterSettingsPressure = value; }
        public string VertexBufferPressure { get => _VertexBufferPressure; set => _VertexBufferPressure = value; }
        public bool AvoidPressureVertices { get => _AvoidPressureVertices; set => _AvoidPressureVertices = value; }

        public List<Handle> CogoPointHandles { get => _CogoPointHandles; set => _CogoPointHandles = value; }
        public FilterSettings FilterSettingsCogoPoints { get => _FilterSettingsCogoPoints; set => _FilterSettingsCogoPoints = value; }
        public string VertexBufferCogoPoint { get => _VertexBufferCogoPoint; set => _VertexBufferCogoPoint = value; }
        public bool AvoidCogoVertices { get => _AvoidCogoVertices; set => _AvoidCogoVertices = value; }

        /// <summary>
        /// The public name differs from its backing field _AlignHandles.
        /// </summary>
        public List<Handle> AlignmentHandles { get => _AlignHandles; set => _AlignHandles = value; }
        public FilterSettings FilterSettingsAlignments { get => _FilterSettingsAlignments; set => _FilterSettingsAlignments = value; }
        public string VertexBufferAlignment { get => _VertexBufferAlignment; set => _VertexBufferAlignment = value; }
        public bool AvoidCrossAlignmentVertices { get => _AvoidCrossAlignmentVertices; set => _AvoidCrossAlignmentVertices = value; }
    }
}
