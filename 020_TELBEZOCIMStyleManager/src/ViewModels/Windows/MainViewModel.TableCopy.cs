/*
 * Builds a detached copy of a DataTable, passing its column names through a fixed rename table and
 * carrying the cell values over row by row. The first loop lays out the new columns in source
 * order. It swaps listed symbol names for replacement spellings and drops the trailing space from
 * a few names. The second loop fills each new row by position, then re-reads listed columns from
 * the source row by name. The position-based fill works because the first loop adds exactly one
 * column per source column, in the same order. Only the "≇" column has its values changed, by a
 * text prefix.
 */
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;        // Civil-3D 2021+ specific.
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.Products.Data;
using SpreadsheetGear;
using System;
using System.Data;
using System.Runtime.CompilerServices;
using System.Windows;                                // Everything related to User Interface.
using System.Windows.Input;                          // ICommand interface
using System.Windows.Threading;                             // DispatcherTimer

namespace TELBEZO.CIM.StyleManager.ViewModels.Windows
{
  public partial class MainViewModel : CivilMainViewModelBase
  {
    #region Public Methods

    /// <summary>
    /// Returns a new table and leaves DT as it is; only the values of DT's rows are read, and the
    /// rows themselves are never moved. A null DT fails at the first Columns access. A table with
    /// no columns or rows yields an equally empty copy. NoInlining keeps the JIT from folding this
    /// static method into its callers.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static DataTable CopyDatatable(DataTable DT)
    {
      //Create Instance Of DataTable
      DataTable NewTable = new DataTable();

      // Create table structure.
      for (int columnCounter = 0; columnCounter < DT.Columns.Count; columnCounter++)
      {
        // Fix duplicate columns names.
        if (DT.Columns[columnCounter].ColumnName == "µ")
        {
          // Columns.Add with only a name creates a string column, so every column of the copy has
          // the DataTable default type. This loop decides names only, never types.
          NewTable.Columns.Add("μ");
        }
        else if (DT.Columns[columnCounter].ColumnName == "µ")
        {
          NewTable.Columns.Add("μ");
        }
        else if (DT.Columns[columnCounter].ColumnName == "m")
        {
          // The chain is tested in order and the first equal name wins. Comparison is plain string
          // equality, so "m", "m ", " m" and " m " are four separate cases. Each keeps its own
          // leading or trailing space on the replacement.
          NewTable.Columns.Add("ᵐ");
        }
        else if (DT.Columns[columnCounter].ColumnName == "m ")
        {
          NewTable.Columns.Add("ᵐ ");
        }
        else if (DT.Columns[columnCounter].ColumnName == " m")
        {
          NewTable.Columns.Add(" ᵐ");
        }
        else if (DT.Columns[columnCounter].ColumnName == " m ")
        {
          NewTable.Columns.Add(" ᵐ ");
        }
        else if (DT.Columns[columnCounter].ColumnName == "‾")
        {
          NewTable.Columns.Add("‾"); // Overline
        }
        else if (DT.Columns[columnCounter].ColumnName == "¯")
        {
          NewTable.Columns.Add("¯");  // Macron.
        }
        else if (DT.Columns[columnCounter].ColumnName == "− ")
        {
          // Here the trailing space is dropped. If the source also has a column named exactly "−",
          // both branches add the same name and the second Add throws DuplicateNameException. A
          // source table can therefore hold only one of the pair. The same holds for the "∿", "Å"
          // and "√" pairs.
          NewTable.Columns.Add("−");
        }
        else if (DT.Columns[columnCounter].ColumnName == "−")
        {
          NewTable.Columns.Add("−");
        }
        else if (DT.Columns[columnCounter].ColumnName == "＿")
        {
          NewTable.Columns.Add("＿"); // Full width low line.
        }
        else if (DT.Columns[columnCounter].ColumnName == "‖")
        {
          NewTable.Columns.Add("‖");
        }
        else if (DT.Columns[columnCounter].ColumnName == "⌦")
        {
          NewTable.Columns.Add("⌦");
        }
        else if (DT.Columns[columnCounter].ColumnName == "∿ ")
        {
          NewTable.Columns.Add("∿");
        }
        else if (DT.Columns[columnCounter].ColumnName == "∿")
        {
          NewTable.Columns.Add("∿");
        }
        else if (DT.Columns[columnCounter].ColumnName == "ⅈ")
        {
          NewTable.Columns.Add("ⅈ");
        }
        else if (DT.Columns[columnCounter].ColumnName == "′")
        {
          NewTable.Columns.Add("′");  // Prime.
        }
        else if (DT.Columns[columnCounter].ColumnName == "″")
        {
          NewTable.Columns.Add("″");  // Double prime.
        }
        else if (DT.Columns[columnCounter].ColumnName == " ”")
        {
          NewTable.Columns.Add(" ”");
        }
        else if (DT.Columns[columnCounter].ColumnName == "‴")
        {
          NewTable.Columns.Add("‴");  // Triple prime.
        }
        else if (DT.Columns[columnCounter].ColumnName == "⁗")
        {
          NewTable.Columns.Add("⁗");  // 4 x primes.
        }
        else if (DT.Columns[columnCounter].ColumnName == "Å ")
        {
          NewTable.Columns.Add("Å");  // A Ring.
        }
        else if (DT.Columns[columnCounter].ColumnName == "⩑")
        {
          NewTable.Columns.Add("⩑");
        }
        else if (DT.Columns[columnCounter].ColumnName == "≂̸")
        {
          NewTable.Columns.Add("≂̸");
        }
        else if (DT.Columns[columnCounter].ColumnName == "⩕")
        {
          NewTable.Columns.Add("⩕");
        }
        else if (DT.Columns[columnCounter].ColumnName == "⩖")
        {
          NewTable.Columns.Add("⩖");
        }
        else if (DT.Columns[columnCounter].ColumnName == "⩗")
        {
          NewTable.Columns.Add("⩗");
        }
        else if (DT.Columns[columnCounter].ColumnName == "≇")
        {
            NewTable.Columns.Add("≇");
        }
        else if (DT.Columns[columnCounter].ColumnName == "√ ")
        {
            // Same trimming as above: "√ " and "√" both end up as "√", so a table carrying both
            // names cannot be copied.
            NewTable.Columns.Add("√");
        }
        else if (DT.Columns[columnCounter].ColumnName == "√")
        {
          NewTable.Columns.Add("√");
        }
        else
        {
          // Names outside the list are copied verbatim, so ordinary column headers pass through
          // unchanged.
          NewTable.Columns.Add(DT.Columns[columnCounter].ColumnName);
        }
      }

      // Create table cells.
      for (int rowCounter = 0; rowCounter < DT.Rows.Count; rowCounter++)
      {
        // Fix duplicate row/cells.
        DataRow DR = NewTable.NewRow();
        // Indexing DR by cellCounter lines up with DT because the copy was built with one column
        // per source column in the same order. Renaming does not shift positions.
        for (int cellCounter = 0; cellCounter < DT.Columns.Count; cellCounter++)
        {
          // Every cell is first copied by position, so columns with no branch below still get
          // their value. The branches only overwrite selected columns.
          DR[cellCounter] = DT.Rows[rowCounter][cellCounter];

          // These branches match on the source column name and read the same source row again by
          // name. For a column renamed above, the lookup uses the source spelling, because the
          // name indexer is applied to DT's row, not to DR.
          if (DT.Columns[cellCounter].ColumnName == "µ")
          {
            DR[cellCounter] = DT.Rows[rowCounter]["µ"];
          }
          else if (DT.Columns[cellCounter].ColumnName == "µ")
          {
            DR[cellCounter] = DT.Rows[rowCounter]["μ"];
          }
          else if (DT.Columns[cellCounter].ColumnName == "m")
          {
            DR[cellCounter] = DT.Rows[rowCounter]["m"];
          }
          else if (DT.Columns[cellCounter].ColumnName == "m ")
          {
            DR[cellCounter] = DT.Rows[rowCounter]["m "];
          }
          else if (DT.Columns[cellCounter].ColumnName == " m")
          {
            DR[cellCounter] = DT.Rows[rowCounter][" m"];
          }
          else if (DT.Columns[cellCounter].ColumnName == " m ")
          {
            DR[cellCounter] = DT.Rows[rowCounter][" m "];
          }
          else if (DT.Columns[cellCounter].ColumnName == "‾")
          {
            DR[cellCounter] = DT.Rows[rowCounter]["‾"];
          }
          else if (DT.Columns[cellCounter].ColumnName == "¯")
          {
            DR[cellCounter] = DT.Rows[rowCounter]["¯"];
          }
          else if (DT.Columns[cellCounter].ColumnName == "−")
          {
            DR[cellCounter] = DT.Rows[rowCounter]["−"];
          }
          else if (DT.Columns[cellCounter].ColumnName == "− ")
          {
            DR[cellCounter] = DT.Rows[rowCounter]["− "];
          }
          else if (DT.Columns[cellCounter].ColumnName == "＿")
          {
            DR[cellCounter] = DT.Rows[rowCounter]["＿"];
          }
          else if (DT.Columns[cellCounter].ColumnName == "‖")
          {
            DR[cellCounter] = DT.Rows[rowCounter]["‖"];
          }
          else if (DT.Columns[cellCounter].ColumnName == "⌦")
          {
            DR[cellCounter] = DT.Rows[rowCounter]["⌦"];
          }
          else if (DT.Columns[cellCounter].ColumnName == "∿")
          {
            DR[cellCounter] = DT.Rows[rowCounter]["∿"];
          }
          else if (DT.Columns[cellCounter].ColumnName == "∿ ")
          {
            DR[cellCounter] = DT.Rows[rowCounter]["∿ "];
          }
          else if (DT.Columns[cellCounter].ColumnName == "ⅈ")
          {
            DR[cellCounter] = DT.Rows[rowCounter]["ⅈ"];
          }
          else if (DT.Columns[cellCounter].ColumnName == "′")
          {
            DR[cellCounter] = DT.Rows[rowCounter]["′"];
          }
          else if (DT.Columns[cellCounter].ColumnName == "″")
          {
            DR[cellCounter] = DT.Rows[rowCounter]["″"];
          }
          else if (DT.Columns[cellCounter].ColumnName == " ”")
          {
            DR[cellCounter] = DT.Rows[rowCounter][" ”"];
          }
          else if (DT.Columns[cellCounter].ColumnName == "‴")
          {
            DR[cellCounter] = DT.Rows[rowCounter]["‴"];
          }
          else if (DT.Columns[cellCounter].ColumnName == "⁗")
          {
            DR[cellCounter] = DT.Rows[rowCounter]["⁗"];
          }
          else if (DT.Columns[cellCounter].ColumnName == "Å ")
          {
            DR[cellCounter] = DT.Rows[rowCounter]["Å "];
          }
          else if (DT.Columns[cellCounter].ColumnName == "⩑")
          {
            DR[cellCounter] = DT.Rows[rowCounter]["⩑"];
          }
          else if (DT.Columns[cellCounter].ColumnName == "≂̸")
          {
            DR[cellCounter] = DT.Rows[rowCounter]["≂̸"];
          }
          else if (DT.Columns[cellCounter].ColumnName == "⩕")
          {
            DR[cellCounter] = DT.Rows[rowCounter]["⩕"];
          }
          else if (DT.Columns[cellCounter].ColumnName == "⩖")
          {
            DR[cellCounter] = DT.Rows[rowCounter]["⩖"];
          }
          else if (DT.Columns[cellCounter].ColumnName == "⩗")
          {
            DR[cellCounter] = DT.Rows[rowCounter]["⩗"];
          }
          else if (DT.Columns[cellCounter].ColumnName == "≇")
          {
            // Unlike the other branches, this one changes the value. The cell is turned into text
            // with "≄" in front, so a source value of 12 is stored as "≄12". A DBNull cell becomes
            // just "≄", because DBNull turns into an empty string in the concatenation.
            DR[cellCounter] = "≄" + DT.Rows[rowCounter]["≇"]; // Hidden white space.
          }
          else if (DT.Columns[cellCounter].ColumnName == "√")
          {
            DR[cellCounter] = DT.Rows[rowCounter]["√"];
          }
          else if (DT.Columns[cellCounter].ColumnName == "√ ")
          {
            // Reads the source column by its spaced name, while the copy holds the value under the
            // trimmed "√" header set in the first loop.
            DR[cellCounter] = DT.Rows[rowCounter]["√ "]; // Hidden white space.
          }
        }
        // The row is attached only after all its cells are set, since NewRow alone does not add it
        // to the table. A failure part way through a row leaves earlier rows in NewTable and drops
        // the current one.
        NewTable.Rows.Add(DR);
      }

      // Return updated datatable.
      return NewTable;
    }
    #endregion
  }
}
