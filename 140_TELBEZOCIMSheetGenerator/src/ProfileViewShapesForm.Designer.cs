using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TELBEZO.CIM.SheetGenerator
{
  internal partial class ProfileViewShapesForm
  {
    private void ProfileViewShapesForm_FormClosing(object sender, EventArgs e)
    {
      try
      {
        ControlsHelpers.PMINEGGEDFEMNMNJBLMGDFBODBAIHBBAEAPD(this, new List<ComboBox>
        {
          DIINMJMGKMPEAGCJIPGIGJLOFAPMOOGCEPME, PGHCIFDKGAOAJEBJEOGNFBNOHGIMPIJEMNEK, KGMNIIGPCFCJCCIAGADMPNAKDICMGLAIJEGO, DOBJIICGKFAHGPPEHFCEADHIIMCHKLNCBIHJ
        }, false);
      }
      catch (Exception ex)
      {
        Common.KCJFFBAPKIKMMNLDCAHEJKJCEHLAKBIFPKCI(ex, "ProfileViewShapesForm_FormClosing", this);
      }
    }

    private void btnOK_Click(object sender, EventArgs e)
    {
      try
      {
        ControlsHelpers.EBFMOKFCBDADHJONKMLJDFBOKGFHGFHGCHPI(this, new Action(HLOLPNCLGPBOFNLMMBIELKDDDOBNPBEOEPJN));
      }
      catch (Exception ex)
      {
        Common.KCJFFBAPKIKMMNLDCAHEJKJCEHLAKBIFPKCI(ex, "OK", this);
      }
    }

    private void ProfileViewShapesForm_Load(object sender, EventArgs e)
    {
      try
      {
        ControlsHelpers.CECEBMGLGECOAFFMMHOFAGEJBPONIGOAFMEP(this, DOBJIICGKFAHGPPEHFCEADHIIMCHKLNCBIHJ, false);
      }
      catch (Exception ex)
      {
        Common.KCJFFBAPKIKMMNLDCAHEJKJCEHLAKBIFPKCI(ex, "ProfileViewShapesForm_Load", this);
      }
    }

    private void ProfileViewShapesForm_FormClosed(object sender, EventArgs e)
    {
      try
      {
        ControlsHelpers.PMINEGGEDFEMNMNJBLMGDFBODBAIHBBAEAPD(this, new List<ComboBox>
        {
          DOBJIICGKFAHGPPEHFCEADHIIMCHKLNCBIHJ, DIINMJMGKMPEAGCJIPGIGJLOFAPMOOGCEPME, PGHCIFDKGAOAJEBJEOGNFBNOHGIMPIJEMNEK, KGMNIIGPCFCJCCIAGADMPNAKDICMGLAIJEGO
        }, false);
      }
      catch (Exception ex)
      {
        Common.KCJFFBAPKIKMMNLDCAHEJKJCEHLAKBIFPKCI(ex, "ProfileViewShapesForm_FormClosing", this);
      }
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && OPLKKPFMELNKCNBBADBFFJIFNGFEGLFBEHFC != null)
      {
        OPLKKPFMELNKCNBBADBFFJIFNGFEGLFBEHFC.Dispose();
      }
      base.Dispose(disposing);
    }
  }
}
