/*
 * Collects a run's messages in order, echoing each to the editor given at construction, if any, as
 * it is added, so WriteMessages can replay the full list to any editor later.
 */
namespace TELBEZO.CIM.SheetGenerator
{
	internal class ProcessResult
	{
		internal bool ChangesMade;
		internal System.Collections.Generic.List<ProcessMessage> Messages;

		private readonly Autodesk.AutoCAD.EditorInput.Editor m_editor;
		private readonly System.DateTime m_startTime;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal ProcessResult(bool bChangesMade = true, Autodesk.AutoCAD.EditorInput.Editor editor = null)
		{
			// Defaults to true, so callers that made no changes must pass false.
			ChangesMade = bChangesMade;
			Messages = new System.Collections.Generic.List<ProcessMessage>();
			m_editor = editor;
			m_startTime = System.DateTime.Now;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal void AddMessage(MessageType eType, string strMessage, int nIndent = 0)
		{
			ProcessMessage processMessage = new ProcessMessage(eType, strMessage, nIndent);
			Messages.Add(processMessage);

			// The message is stored before it is written, so the list stays complete even if
			// writing to the editor throws.
			if (m_editor != null)
				processMessage.WriteToEditor(m_editor);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal void WriteMessages(Autodesk.AutoCAD.EditorInput.Editor oEd)
		{
			// Replays messages in insertion order; passing the construction editor shows them a
			// second time.
			foreach (ProcessMessage message in Messages)
			{
				message.WriteToEditor(oEd);
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal void SetValue(string strValue)
		{
		}
	}
}
