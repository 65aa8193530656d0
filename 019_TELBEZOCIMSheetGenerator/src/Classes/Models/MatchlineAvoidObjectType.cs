/*
 * Serializable model that holds, for each of the five matchline-avoid categories (blocks, pipe
 * structures, pressure parts, COGO points and alignments), four things: a vertex buffer stored as
 * text, the list of selected object handles, the FilterSettings that produced them, and an
 * avoid-vertices flag. ObjectSelectionHandler reads a category's FilterSettings to seed its
 * filter, then writes the handle list and the settings back together.
 */
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.C3D.Shared.Classes;

namespace TELBEZO.CIM.SheetGenerator.Classes.Models
{
    [Serializable]
    public class MatchlineAvoidObjectType
    { 
        /// <summary>
        /// Buffer values are strings that default to "0", not numbers, and nothing in this class
        /// parses them.
        /// </summary>
        public string VertexBufferBlock{ get; set; } = "0";
        /// <summary>
        /// Handle lists start empty, but the setters accept any value, including null. A setter
        /// replaces the whole list reference rather than copying the list.
        /// </summary>
        private List<Handle> _blockHandles = new List<Handle>();
        public List<Handle> BlockHandles
        {
            get
            {

                return _blockHandles;
            }
            set
            {
                _blockHandles = value;
            }
        }
        /// <summary>
        /// This has no initializer, so it stays null until set; UpdateHandlesOfType substitutes a
        /// new FilterSettings in that case.
        /// </summary>
        public FilterSettings FilterSettingsBlocks { get; set; }
        public bool AvoidBlockVertices { get; set; }
        public string VertexBufferPipe { get; set; } = "0";
        private List<Handle> _pipeHandles = new List<Handle>();
        public List<Handle> PipeHandles
        {
            get
            {

                return _pipeHandles;
            }
            set
            {
                _pipeHandles = value;
            }
        }
        public FilterSettings FilterSettingsPipe { get; set; }
        public bool AvoidPipeVertices { get; set; }
        public string VertexBufferPressure { get; set; } = "0";
        private List<Handle> _pressureHandles = new List<Handle>();
        public List<Handle> PressureHandles
        {
            get
            {

                return _pressureHandles;
            }
            set
            {
                _pressureHandles = value;
            }
        }
        public FilterSettings FilterSettingsPressure { get; set; }
        public bool AvoidPressureVertices { get; set; }
        public string VertexBufferCogoPoint { get; set; } = "0";
        private List<Handle> _cogoPointHandles = new List<Handle>();
        public List<Handle> CogoPointHandles
        {
            get
            {

                return _cogoPointHandles;
            }
            set
            {
                _cogoPointHandles = value;
            }
        }
        public FilterSettings FilterSettingsCogoPoints { get; set; }
        public bool AvoidCogoVertices { get; set; }
       
        public string VertexBufferAlignment { get; set; } = "0";
        private List<Handle> _alignmentHandles = new List<Handle>();
        public List<Handle> AlignmentHandles
        {
            get
            {

                return _alignmentHandles;
            }
            set
            {
                _alignmentHandles = value;
            }
        }
        public FilterSettings FilterSettingsAlignments { get; set; }
        public bool AvoidCrossAlignmentVertices { get; set; }
    }

  
}
