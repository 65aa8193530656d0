namespace TELBEZO.RET.ModelCompare
{
	partial class MainForm
	{
  }
}
