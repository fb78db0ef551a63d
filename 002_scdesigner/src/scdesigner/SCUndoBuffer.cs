/*
 * Keeps an undo history as an array of steps whose Mode marks each as undoable or redoable; entry
 * 0 is always the initial TYPE_NEW step. Adding a step discards every entry from the first redo
 * step onward.
 */
using System;
using System.Windows.Forms;

namespace scdesigner
{
	public class SCUndoBuffer
	{
		public SCUndoStep[] Steps;

		public SCUndoBuffer()
		{
			Steps = new SCUndoStep[] { new SCUndoStep(this, SCUndoStep.TYPE_NEW, SCDesigner.RM.GetString("NEW"), null, SCUndoStep.MODE_NEW) };
		}

		public void AddStep(SCUndoStep Step)
		{
			ClearRedo();
			Step.Mode = SCUndoStep.MODE_UNDO;
			Steps = add(Steps, Step);
		}

		private SCUndoStep[] add(SCUndoStep[] src, SCUndoStep ins)
		{
			SCUndoStep[] toReturn = new SCUndoStep[src.Length + 1];
			Array.Copy(src, 0, toReturn, 0, src.Length);
			Array.Copy(new SCUndoStep[] { ins }, 0, toReturn, src.Length, 1);
			return toReturn;
		}

		public bool UndoPossible()
		{
			for (int i = 0; i < Steps.Length; i++)
			{
				// Index 0, the initial step, never counts as undoable.
				if (Steps[i].Mode == SCUndoStep.MODE_UNDO && i > 0) { return true; }
			}
			return false;
		}

		public SCUndoStep CurrentUndoStep()
		{
			SCUndoStep toReturn = null;
			for (int i = 0; i < Steps.Length; i++)
			{
				// The last MODE_UNDO step in array order is the current one.
				if (Steps[i].Mode == SCUndoStep.MODE_UNDO) { toReturn = Steps[i]; }
			}
			return toReturn;
		}

		public SCUndoStep CurrentRedoStep()
		{
			for (int i = 0; i < Steps.Length; i++)
			{
				if (Steps[i].Mode == SCUndoStep.MODE_REDO) { return Steps[i]; }
			}
			return null;
		}

		public bool RedoPossible()
		{
			for (int i = 0; i < Steps.Length; i++)
			{
				if (Steps[i].Mode == SCUndoStep.MODE_REDO) { return true; }
			}
			return false;
		}

		public void ClearRedo()
		{
			if (Steps.Length > 0 && CurrentRedoStep() != null)
			{
				for (int i = 0; i < Steps.Length; i++)
				{
					// Truncates at the first redo step, e.g. modes NEW, UNDO, REDO, REDO leave
					// only the first two entries.
					if (Steps[i].Equals(CurrentRedoStep()))
					{
						SCUndoStep[] NewSteps = new SCUndoStep[i];
						Array.Copy(Steps, 0, NewSteps, 0, NewSteps.Length);
						Steps = NewSteps;
					}
				}
			}
		}
	}
}
