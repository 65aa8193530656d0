/*
 * Saves the current sheet layout to an XML file chosen by the user. SaveButton_Click opens a save
 * dialog prefilled with the FileName text. Only when that dialog returns true does it build the
 * document through CreateXML, write it to the chosen path, and close. CreateXML reads the shared
 * RevitService.targetSheetViewTypes and RevitService.CopiedSourceSheetViewType, so both must be
 * filled before Save is clicked. Errors are passed to Common.RaiseException.
 */
using Microsoft.Win32;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using TELBEZO.RET.SheetAssistant.Models;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Xml.Linq;

namespace TELBEZO.RET.SheetAssistant.Views
{
  public partial class SaveConfiguration : Window
  {
    
    public SaveConfiguration()
    {
      InitializeComponent();
      SaveButton.Focus();
    }
    
    private void SaveButton_Click(object sender, RoutedEventArgs e)
    {
      try
      {
        SaveFileDialog SaveFileDialog = new SaveFileDialog();
        SaveFileDialog.FileName = FileName.Text;
        // The filter string holds description and pattern pairs separated by bars, giving two
        // choices: XML files and all files.
        SaveFileDialog.Filter = "XML files (*.xml)|*.xml| All Files(*.*) | *.*";

        bool? flag = SaveFileDialog.ShowDialog();
        bool flag2 = true;

        // ShowDialog returns a nullable bool, so this test passes only for an explicit true. A
        // cancelled dialog (false) or a null result writes nothing and leaves this window open.
        if(flag.GetValueOrDefault() == flag2 && flag.HasValue)
        {
          // If CreateXML or Save throws, for example because the title block type is null, the
          // window stays open and the error is reported by the catch below.
          this.CreateXML().Save(SaveFileDialog.FileName);
          Close();
        }
      }
      catch(Exception ex)
      {
        Common.RaiseException(ex, "SaveButton_Click", this);
      }
    }
    

    private void CancelButton_Click(object sender, RoutedEventArgs e)
    {
      try
      {
        Close();
      }
      catch(Exception ex2)
      {
        Common.RaiseException(ex2, "CancelButton_Click", this);
      }
    }

    /// <summary>
    /// Builds the document root, then one title-block element, then an N_Sheets element with one
    /// N_Sheet per entry in RevitService.targetSheetViewTypes. The sheets keep the order of that list. An
    /// empty list yields an empty N_Sheets element.
    /// </summary>
    private XElement CreateXML()
    {
      List<SheetViewType> sheetViewTypes = RevitService.targetSheetViewTypes;
      // This single type supplies every attribute of N_Title_Block.
      SheetViewType titleBlockType = RevitService.CopiedSourceSheetViewType;

      XElement root = new XElement("N_Views_And_Sheets", new XAttribute("N_File_Name", this.FileName.Text),
                      new XElement("N_Title_Block",
                      new XAttribute("N_Title_Block_Width", titleBlockType.ViewWidth),
                      new XAttribute("N_Title_Block_Height", titleBlockType.ViewHeight),
                      new XAttribute("N_Horizontal_Alignment", titleBlockType.HorizontalAlignment),
                      new XAttribute("N_Vertical_Alignment", titleBlockType.VerticalAlignment)
                      ),
                      new XElement("N_Sheets")
                      );

      // Fetches the empty N_Sheets element just built so the loop can append to it in place.
      XElement sheetsNode = root.Element("N_Sheets");

      foreach(SheetViewType view in sheetViewTypes)
      { 
      sheetsNode.Add(
                      new XElement("N_Sheet",
                      new XElement("N_Sheet_Name", view.ViewName),
                      new XElement("N_Sheet_Type", view.ViewType.ToString()),
                      new XElement("N_Sheet_Format",
                      new XAttribute("n_Half_Width", view.HalfWidth()),
                      new XAttribute("n_Half_Height", view.HalfHeight())
                      ),
                      new XElement("N_Sheet_Width", view.ViewWidth),
                      new XElement("N_Sheet_Height", view.ViewHeight),
                      new XElement("N_Sheet_Scale", view.ViewScale),
                      new XElement("N_Sheet_Location",
                      new XAttribute("N_Horizontal_Alignment", view.HorizontalAlignment.ToString()??""),
                      new XAttribute("N_Vertical_Alignment", view.VerticalAlignment.ToString()??"")
                      )
                      )
                      );
      }       
      return root;
    }

  }
}
