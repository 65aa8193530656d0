/*
 * Saves a snapshot of a style table into a shared undo/redo history table and then updates which
 * back, forward and trash buttons are enabled. CopyDataTableRedoUndo raises RedoUndoCount and
 * moves RedoUndosquence to it, so a new snapshot always becomes the latest history position.
 * IsBackwordForwordEnabled then compares those two counters to set the button flags.
 */
using TELBEZO.C3D.Shared.ViewModels;
using System;
using System.Data;
using System.Diagnostics;


namespace TELBEZO.CIM.StyleManager.ViewModels.Windows
{
    public partial class MainViewModel : CivilMainViewModelBase
    {
        public void CopyDataTableRedoUndo(DataTable DT)
        {
            // For example, if the count was 2, every row of this snapshot is tagged "3" and the
            // position becomes 3, so forward is disabled and back is enabled.
            RedoUndoCount = RedoUndoCount + 1;
            RedoUndosquence = RedoUndoCount;
            
       // Create DataTable for Style held
            DataTable dtUnion = new DataTable();
            for (int i = 0; i < DT.Columns.Count; i++)
            {
                dtUnion.Columns.Add(DT.Columns[i].ColumnName);
                // The three history columns are added only after the last source column, so they
                // take indexes Columns.Count through Columns.Count + 2 in the row loop below.
                if (DT.Columns.Count - 1 == i)
                {
                    dtUnion.Columns.Add("SequenceRunning");
                    dtUnion.Columns.Add("CategoryNameGrid");
                    dtUnion.Columns.Add("Mapsequence");
                }
            }

            for (int i = 0; i < DT.Rows.Count; i++)
            {
                DataRow dRow = dtUnion.NewRow();
                for (int j = 0; j < DT.Columns.Count; j++)
                {
                    // Columns were created without a type, so every cell is stored as text.
                    dRow[j] = (DT.Rows[i][j]).ToString();
                    if (DT.Columns.Count - 1 == j)
                    {
                        dRow[j + 1] = RedoUndoCount.ToString();//SequenceRunning
                        dRow[j + 2] = CategoryNameList;//CategoryNameGrid
                        dRow[j + 3] = string.Empty;
                    }
                }
                dtUnion.Rows.Add(dRow);
            }
            // Merge adds this snapshot's rows to the shared history, alongside rows from earlier
            // snapshots.
            RedoUndoStyleListDataTable.Merge(dtUnion);
            IsBackwordForwordEnabled();
        }

        public  void IsBackwordForwordEnabled()
        {

            // This Condition is to Enable the IsBackword and IsForword Buttons 
            if (RedoUndoStyleListDataTable.Rows.Count > 0)
            {
                Trace.WriteLine(Convert.ToInt32((RedoUndoStyleListDataTable.Compute("MAX(SequenceRunning)", string.Empty))));
                //To Enable Or disable the ISBackword Button
                if (RedoUndosquence == 0)
                {
                    IsBackwordEnabled = false;
                }
                else
                {
                    IsBackwordEnabled = true;
                }

                //To Enable Or Disable the IsForworEnable The Forbutton
                if (RedoUndosquence == RedoUndoCount)
                {
                    IsForwordEnabled = false;
                }
                else
                {
                    IsForwordEnabled = true;
                }
                // Trash is enabled at any history position above zero.
                if (RedoUndosquence > 0)
                    IsTrashEnabled = true;
                else IsTrashEnabled = false;

                RaisePropertyChanged("IsBackwordEnabled");
                RaisePropertyChanged("IsForwordEnabled");
                RaisePropertyChanged("IsTrashEnabled");
            }
            else // Initially Backword and Forword Buttons are diasbled
            {
                // With an empty history, both buttons are turned off, but IsTrashEnabled keeps its
                // previous value.
                IsBackwordEnabled = false;
                IsForwordEnabled = false;
                RaisePropertyChanged("IsBackwordEnabled");
                RaisePropertyChanged("IsForwordEnabled");
            }
        }

    }
}
