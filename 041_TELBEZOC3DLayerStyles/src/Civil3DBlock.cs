/*
 * Reassigns layers, dimension styles, multileader styles and text styles inside one block
 * definition, and holds the style and layer name lists gathered for that block. Each swap method
 * follows the same sequence: lock the document, start a transaction, reopen the definition by its
 * stored Id for write, walk every object in it, replace any reference that matches the current
 * style, then commit. Matching is done on ObjectIds for styles and on the layer name string for
 * layers. The text style swap also updates attribute references on placed references of the block.
 * BandDetailsStyleSet is a separate named holder for label styles keyed by string.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using System.Collections.Generic;

namespace TELBEZO.C3D.LayerStyles
{
    /// <summary>
    /// Pairs a name with a string-keyed set of label styles; string conversion yields only the
    /// name.
    /// </summary>
    public class BandDetailsStyleSet
    {
        public Dictionary<string, Autodesk.Civil.DatabaseServices.Styles.LabelStyle> LabelStyles;

        public string Name;

        public BandDetailsStyleSet( string name )
        {
            this.Name = name;
            // The dictionary starts empty and uses the default comparer, so keys differing only in
            // case are distinct entries.
            this.LabelStyles = new Dictionary<string, Autodesk.Civil.DatabaseServices.Styles.LabelStyle>();
        }

        public override string ToString( )
        {
            return this.Name;
        }
    }

    public class Civil3DBlock : LayerResidentObject
    {
        public List<string> DimensionStyles{ get; private set; }

        public List<string> LayerNames{ get; private set; }

        public List<string> MLeaders{ get; private set; }

        public List<string> TableStyles{ get; private set; }

        public List<string> TextStyles{ get; private set; }

        /// <summary>
        /// Supplies the fixed name BlockReference to the base class in place of a per-instance
        /// value.
        /// </summary>
        protected override string ReferenceName
        {
            get{ return "BlockReference"; }
        }

        /// <summary>
        /// Only the record's Id and Name are taken; the record object itself is not kept, so each
        /// swap reopens it in its own transaction. The lists are stored by reference, so later
        /// edits to the caller's lists show through here. A null typeName becomes Block.
        /// </summary>
        public Civil3DBlock( BlockTableRecord record, List<string> textStyles, List<string> mLeaders, List<string> dimensionStyles, List<string> tableStyles, List<string> layers, string typeName = null )
        {
            this.Id       = record.Id;
            this.TextStyles   = textStyles;
            this.MLeaders     = mLeaders;
            this.DimensionStyles = dimensionStyles;
            this.TableStyles  = tableStyles;
            this.LayerNames   = layers;
            this.TypeName   = typeName ?? "Block";
            this.Name       = record.Name;   
        }

        /// <summary>
        /// Does nothing if either style has a blank name. The names only gate the call; matching is
        /// done by ObjectId.
        /// </summary>
        public void SwapDimensionStyle( Document m_ACADDocument, DimStyleTableRecord currentDimStyle, DimStyleTableRecord selectedReplacementDimStyle )
        {
            if( !string.IsNullOrWhiteSpace( currentDimStyle.Name ) && !string.IsNullOrWhiteSpace( selectedReplacementDimStyle.Name ) )
            {
                // The document lock is held for the whole transaction and released only after the
                // commit.
                using( m_ACADDocument.LockDocument( ) )
                {
                    using( Transaction transaction = m_ACADDocument.TransactionManager.StartTransaction( ) )
                    {
                        // Id must refer to a block table record; with any other object the as-cast
                        // yields null and the loop below throws.
                        BlockTableRecord blockTableRecord = transaction.GetObject( Id, OpenMode.ForWrite ) as BlockTableRecord;
                        
                        foreach( ObjectId id in blockTableRecord )
                        {
                            // The DXF class name is read from the ObjectId, so objects that are
                            // not leaders or dimensions are never opened.
                            if( id.ObjectClass.DxfName == "LEADER" )
                            {
                                Leader leader = transaction.GetObject( id, OpenMode.ForWrite ) as Leader;

                                // Only leaders currently pointing at the old style are changed;
                                // those using any other style are left as they are.
                                if( leader.DimensionStyle == currentDimStyle.ObjectId )
                                {
                                    leader.DimensionStyle = selectedReplacementDimStyle.ObjectId;
                                }                                
                            }                            
                            else if( id.ObjectClass.DxfName == "DIMENSION" )
                            {
                                Dimension dimension = transaction.GetObject( id, OpenMode.ForWrite ) as Dimension;

                                if( dimension.DimensionStyle == currentDimStyle.ObjectId )
                                {
                                    dimension.DimensionStyle = selectedReplacementDimStyle.ObjectId;
                                }
                            }
                        }

                        // Without this commit the transaction would roll back when disposed, and
                        // none of the reassignments would persist.
                        transaction.Commit( );
                    }
                }
            }
        }
        
        /// <summary>
        /// Unlike the style swaps, this has no blank-name guard. Layers are compared with ordinal
        /// string equality, so a current layer of Walls does not match an entity on WALLS.
        /// </summary>
        public override void SwapLayer( Autodesk.AutoCAD.ApplicationServices.Document m_ACADDocument, string currentLayer, string replacementLayer )
        {
            using( m_ACADDocument.LockDocument( ) )
            {
                using( Autodesk.AutoCAD.DatabaseServices.Transaction transaction = m_ACADDocument.Database.TransactionManager.StartTransaction( ) )
                {
                    BlockTableRecord btr = transaction.GetObject( Id, OpenMode.ForWrite ) as BlockTableRecord;
                    
                    foreach( ObjectId id in btr )
                    {
                        // Every object in the definition is opened for write and cast to Entity,
                        // even when its layer does not match.
                        Entity obj = (Entity)transaction.GetObject( id, OpenMode.ForWrite );
                        
                        if( obj.Layer == currentLayer )
                        {
                            obj.Layer = replacementLayer;
                        }
                    }

                    transaction.Commit( );
                }
            }
        }

        /// <summary>
        /// Same lock, transaction and walk as the dimension swap, but restricted to objects whose
        /// DXF class is MULTILEADER and matched on the multileader style Id.
        /// </summary>
        public void SwapMultiLeaderStyle( Document m_ACADDocument, MLeaderStyle currentMLStyle, MLeaderStyle selectedReplacementMLStyle )
        {
            if( !string.IsNullOrWhiteSpace( currentMLStyle.Name ) && !string.IsNullOrWhiteSpace( selectedReplacementMLStyle.Name ) )
            {
                using( m_ACADDocument.LockDocument( ) )
                {
                    using( Transaction transaction = m_ACADDocument.TransactionManager.StartTransaction( ) )
                    {
                        BlockTableRecord blockTableRecord = transaction.GetObject( Id, OpenMode.ForWrite ) as BlockTableRecord;
                        
                        foreach( ObjectId id in blockTableRecord )
                        {
                            if( id.ObjectClass.DxfName == "MULTILEADER" )
                            {
                                MLeader mld = transaction.GetObject( id, OpenMode.ForWrite ) as MLeader;

                                if( mld.MLeaderStyle == currentMLStyle.ObjectId )
                                {
                                    mld.MLeaderStyle = selectedReplacementMLStyle.ObjectId;
                                }
                            }
                        }

                        transaction.Commit( );
                    }
                }
            }
        }

        /// <summary>
        /// Works in two passes inside one transaction. First it walks the definition's contents and
        /// retargets text style references by object type. Then it visits every reference to this
        /// block and retargets the text style of its attribute references, which belong to each
        /// reference and not to the definition.
        /// </summary>
        public void SwapTextStyle( Document m_ACADDocument, TextStyleTableRecord currentTextStyle, TextStyleTableRecord selectedReplacementTextStyle )
        {
            if( !string.IsNullOrWhiteSpace( currentTextStyle.Name ) && !string.IsNullOrWhiteSpace( selectedReplacementTextStyle.Name ) )
            {
                using( m_ACADDocument.LockDocument( ) )
                {
                    using( Transaction transaction = m_ACADDocument.TransactionManager.StartTransaction( ) )
                    {
                        BlockTableRecord blockTableRecord = transaction.GetObject( Id, OpenMode.ForWrite ) as BlockTableRecord;
                        
                        foreach( ObjectId id in blockTableRecord )
                        {
                            DBObject obj = transaction.GetObject( id, OpenMode.ForWrite );
                            // The as-casts are tried in order and the first match wins. Attribute
                            // definitions derive from DBText, so they are handled by this first
                            // branch.
                            var _text = obj as DBText;
                            
                            if( _text != null )
                            {
                                if( _text.TextStyleId == currentTextStyle.Id )
                                {
                                    _text.TextStyleId = selectedReplacementTextStyle.Id;
                                }
                            }                            
                            else
                            {
                                var _mText = obj as MText;
                                
                                if( _mText != null )
                                {
                                    if( _mText.TextStyleId == currentTextStyle.Id )
                                    {
                                        _mText.TextStyleId = selectedReplacementTextStyle.Id;
                                    }
                                }                                
                                else
                                {
                                    var _mLd = obj as MLeader;
                                   
                                    if( _mLd != null )
                                    {
                                        if( _mLd.TextStyleId == currentTextStyle.Id )
                                        {
                                            _mLd.TextStyleId = selectedReplacementTextStyle.Id;
                                        }
                                    }                                    
                                    else
                                    {
                                        var _dim = obj as Dimension;
                                        
                                        if( _dim != null )
                                        {
                                            if( _dim.TextStyleId == currentTextStyle.Id )
                                            {
                                                _dim.TextStyleId = selectedReplacementTextStyle.Id;
                                            }
                                        }
                                        else
                                        {
                                            var _tbl = obj as Table;
                                            
                                            if( _tbl != null )
                                            {
                                                // A table has no single text style here, so each
                                                // cell is checked; a 3 by 4 table means 12 cell
                                                // lookups.
                                                for( int row = 0; row < _tbl.Rows.Count; row++ )
                                                {
                                                    for( int col = 0; col < _tbl.Columns.Count; col++ )
                                                    {
                                                        var obji = _tbl.Cells[row, col].TextStyleId;
                                                        
                                                        // A cell reporting ObjectId.Null has no text style
                                                        // of its own and is skipped.
                                                        if( obji != null && obji != ObjectId.Null )
                                                        {
                                                            string name = ( transaction.GetObject( (ObjectId)obji, OpenMode.ForRead ) as TextStyleTableRecord ).Name;
                                                            
                                                            // A cell is retargeted only when its own style Id
                                                            // equals the current style.
                                                            if( _tbl.Cells[row, col].TextStyleId == currentTextStyle.Id )
                                                            {
                                                                _tbl.Cells[row, col].TextStyleId = selectedReplacementTextStyle.Id;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                var _ent = obj as Entity;
                                                
                                                if( _ent != null )
                                                {
                                                    // A nested block reference is reached through its
                                                    // COM object. Members on the dynamic object bind at
                                                    // run time, so a missing member throws there rather
                                                    // than failing to compile.
                                                    if( _ent.GetRXClass( ).DxfName == "INSERT" )
                                                    {
                                                        dynamic _acadBlock = _ent.AcadObject;
                                                        // The text style table is opened so the name from
                                                        // the COM object can be turned back into an Id
                                                        // through the table's name indexer, for comparison
                                                        // with the current style.
                                                        var styles = transaction.GetObject( m_ACADDocument.Database.TextStyleTableId, OpenMode.ForRead ) as TextStyleTable;
                                                        
                                                        if( styles[_acadBlock.EffectiveTextStyle] == currentTextStyle.Id )
                                                        {
                                                            // The COM property takes a style name, so the
                                                            // replacement record is opened to read its name
                                                            // rather than passing its Id.
                                                            _acadBlock.EffectiveTextStyle = ( transaction.GetObject( selectedReplacementTextStyle.Id, OpenMode.ForRead ) as TextStyleTableRecord ).Name;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // This second pass covers attribute references. They live on each placed
                        // reference rather than in the definition, so the first pass never reaches
                        // them.
                        if( blockTableRecord != null )
                        {
                            // Collects the Ids of references to this definition; each is then
                            // opened to reach its attributes.
                            var refs = blockTableRecord.GetBlockReferenceIds( true, true );
                            
                            foreach( ObjectId id in refs )
                            {
                                BlockReference blkRef = transaction.GetObject( id, OpenMode.ForRead ) as BlockReference;
                                ObjectId textStyle = blkRef.Database.Textstyle;
                                DBObject obj = transaction.GetObject( textStyle, OpenMode.ForRead );
                                // A reference with no attributes yields nothing to change in this
                                // loop.
                                AttributeCollection atts = blkRef.AttributeCollection;
                                
                                if( atts != null )
                                {
                                    foreach( ObjectId attId in atts )
                                    {                                        
                                        // Each attribute is opened for write and compared by style
                                        // Id, the same rule as the first pass.
                                        AttributeReference attRef = transaction.GetObject( attId, OpenMode.ForWrite ) as AttributeReference;
                                        
                                        if( attRef.TextStyleId == currentTextStyle.Id )
                                        {
                                            attRef.TextStyleId = selectedReplacementTextStyle.Id;
                                        }
                                    }                                    
                                }
                            }
                        }

                        // A single commit covers both passes, so the definition changes and the
                        // attribute changes persist together or not at all.
                        transaction.Commit( );
                    }
                }
            }
        }
    }
}
