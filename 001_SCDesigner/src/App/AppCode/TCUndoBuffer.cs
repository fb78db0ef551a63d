/*
 * Keeps a history of at most 100 editing steps for the current project and replays them backward
 * or forward. TCUndoBuffer holds the steps in one list, oldest first, with every Undo-mode step
 * before every Redo-mode step. Undoing runs the newest Undo-mode step and redoing runs the oldest
 * Redo-mode step; a step that runs to its end flips its own mode, so the boundary between the two
 * groups moves by one. Adding a step first drops all Redo-mode steps. Each TCUndoStep carries a
 * kind, a positional Data list and a display text. Execute applies the recorded change to
 * Program.CurrentProject and, for swap-style kinds, writes the replaced value back into Data so
 * the same step can run again in the other direction.
 */
namespace SCDesigner.App.AppCode {
    using SCDesigner.IPhone;
    using SharedLibrary;
    using SharedLibrary.Code;
    using SharedLibrary.Code.Properties;
    using SharedLibrary.Code.Templates;
    using SharedLibrary.Devices;
    using System;
    using System.Collections.Generic;
    using System.Drawing;

    /// <summary>
    /// Only this class changes the step list. Callers read it through Length, GetUndoStepModeAt and
    /// GetUndoStepTextAt, and listen on ChangedEvent.
    /// </summary>
    public class TCUndoBuffer {
        /// <summary>
        /// Raised with no arguments after a step is added, undone or redone, and also when
        /// ClearRedo cuts off Redo-mode steps. Adding a step right after an undo therefore raises
        /// it twice. Each raise is guarded by a null check, so having no subscriber is fine.
        /// </summary>
        public event Changed ChangedEvent;
        /// <summary>
        /// Ordered oldest first. While steps are only added and run through this class, Undo-mode
        /// steps precede Redo-mode ones. For example, three added steps after one undo read [Undo,
        /// Undo, Redo].
        /// </summary>
        private List<TCUndoStep> steps;

        /// <summary>
        /// Starts empty, so both the undo and redo scans find nothing and do nothing until a step
        /// is added.
        /// </summary>
        public TCUndoBuffer() {
            this.steps = new List<TCUndoStep>();
        }

        /// <summary>
        /// True only when a non-Redo step exists at index 1 or later; the step at index 0 never
        /// counts on its own. Traced: [Undo] gives false, [Undo, Undo] gives true, and [Undo, Redo]
        /// gives false because index 1 is Redo.
        /// </summary>
        private bool IsUndoPossible {
            get {
                for (int i = 0; i < this.steps.Count; i++) {
                    if ((this.steps[i].Mode != TCUndoStep.UndoStepMode.Redo) && (i > 0)) {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// True when any step is in Redo mode. Under the list's ordering, that means the last step
        /// is.
        /// </summary>
        private bool IsRedoPossible {
            get {
                for (int i = 0; i < this.steps.Count; i++) {
                    if (this.steps[i].Mode == TCUndoStep.UndoStepMode.Redo) {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Scans from the newest step backwards and runs the first one not in Redo mode, which is
        /// the newest Undo-mode step. Execute flips it to Redo, so a second call reaches the step
        /// before it. With [A:Undo, B:Undo, C:Redo], C is skipped and B runs, leaving [Undo, Redo,
        /// Redo]. If the list is empty or every step is Redo, nothing runs and no event is raised.
        /// </summary>
        public void ExecuteCurrentUndoStep() {
            for (int i = this.steps.Count - 1; i >= 0; i--) {
                if (this.steps[i].Mode != TCUndoStep.UndoStepMode.Redo) {
                    this.steps[i].Execute();
                    if (this.ChangedEvent != null) {
                        this.ChangedEvent();
                    }
                    return;
                }
            }
        }

        /// <summary>
        /// Runs the oldest Redo-mode step, the one just past the boundary, so redos replay in the
        /// reverse order of the undos. With [A:Undo, B:Redo, C:Redo], B runs and becomes Undo. If
        /// no step is in Redo mode, nothing happens and no event fires.
        /// </summary>
        public void ExecuteCurrentRedoStep() {
            for (int i = 0; i < this.steps.Count; i++) {
                if (this.steps[i].Mode == TCUndoStep.UndoStepMode.Redo) {
                    this.steps[i].Execute();
                    if (this.ChangedEvent != null) {
                        this.ChangedEvent();
                    }
                    return;
                }
            }
        }

        /// <summary>
        /// Valid indexes run from 0 to Length - 1; any other index throws from the List&lt;T&gt;
        /// indexer.
        /// </summary>
        public TCUndoStep.UndoStepMode GetUndoStepModeAt(int index) {
            return this.steps[index].Mode;
        }

        /// <summary>
        /// Returns the text SetText last built. Swap-style steps rebuild it on each Execute, so the
        /// text of one step can change between calls.
        /// </summary>
        public string GetUndoStepTextAt(int index) {
            return this.steps[index].Text;
        }

        public int Length {
            get {
                return this.steps.Count;
            }
        }

        /// <summary>
        /// Drops the redo history before appending, so undone steps can no longer be redone once a
        /// new change is recorded. The new step is set to Undo mode whatever mode it arrived with.
        /// </summary>
        public void AddStep(TCUndoStep step) {
            this.ClearRedo();
            step.Mode = TCUndoStep.UndoStepMode.Undo;
            this.steps.Add(step);
            // The 101st addition drops the step at index 0. After ClearRedo, every remaining step
            // is in Undo mode, so the dropped step is always the oldest undoable change.
            if (this.steps.Count > 100) {
                this.steps.RemoveRange(0, 1);
            }
            if (this.ChangedEvent != null) {
                this.ChangedEvent();
            }
        }

        /// <summary>
        /// Cuts the list at the first Redo-mode step and keeps only the steps before it. Because
        /// Redo-mode steps all sit at the end, this removes every one of them: [Undo, Undo, Redo,
        /// Redo] becomes its first two entries. GetRange builds a new list that replaces the field.
        /// If no step is in Redo mode, the list stays as it is and no event is raised.
        /// </summary>
        private void ClearRedo() {
            if (this.steps.Count > 0) {
                for (int i = 0; i < this.steps.Count; i++) {
                    if (this.steps[i].Mode == TCUndoStep.UndoStepMode.Redo) {
                        this.steps = this.steps.GetRange(0, i);
                        if (this.ChangedEvent != null) {
                            this.ChangedEvent();
                        }
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Signature used by ChangedEvent. It carries no arguments, so listeners must query the
        /// buffer for the new state.
        /// </summary>
        public delegate void Changed();

        /// <summary>
        /// One recorded change. Its Data list is positional and its layout depends on Type. Execute
        /// reads that list and, for swap-style kinds, writes the value it replaced back into the
        /// same slot, so one step object serves for both undo and redo.
        /// </summary>
        public class TCUndoStep {
            public UndoStepType Type;
            /// <summary>
            /// Starts as Undo, the enum's default value, and AddStep sets it to Undo again. Execute
            /// picks its direction from this field and flips it afterwards.
            /// </summary>
            public UndoStepMode Mode;
            /// <summary>
            /// Built by SetText, and left empty when building it throws.
            /// </summary>
            public string Text;
            /// <summary>
            /// The constructor replaces this initial list with its argument, so the step keeps the
            /// caller's list object, and later Execute calls write into that same object.
            /// </summary>
            public List<object> Data = new List<object>();

            /// <summary>
            /// Text is built at once from Data, so Data must already hold the slots SetText reads
            /// for this Type. A missing slot only leaves Text empty.
            /// </summary>
            public TCUndoStep(UndoStepType Type, List<object> Data) {
                this.Type = Type;
                this.Data = Data;
                this.SetText(Type);
            }

            /// <summary>
            /// Builds Text from words fetched by key through Components.RM.GetString, plus the name
            /// or ToString of an item in Data. The slot read depends on Type: most kinds use
            /// Data[1], ObjectPropertyChanged uses Data[2], the move and resize kinds count the
            /// index list in Data[2] or Data[3], and the template kinds use Data[0].
            /// </summary>
            private void SetText(UndoStepType type) {
                string str = "";
                // Any exception here is swallowed, such as a wrong cast, a short Data list or a
                // null item, and Text then ends up empty.
                try {
                    int count;
                    switch (this.Type) {
                        case UndoStepType.AudioFileChanged:
                            str = Components.RM.GetString("AUDIOFILE") + " " + Components.RM.GetString("CHANGED") + ": " + (string)this.Data[1];
                            break;

                        case UndoStepType.AudioFileInserted:
                            str = Components.RM.GetString("AUDIOFILE") + " " + Components.RM.GetString("INSERTED") + ": " + (string)this.Data[1];
                            break;

                        case UndoStepType.AudioFileRemoved:
                            str = Components.RM.GetString("AUDIOFILE") + " " + Components.RM.GetString("DELETED") + ": " + (string)this.Data[1];
                            break;

                        case UndoStepType.DeviceChanged:
                            // Device, hardware command and on-load command kinds label the item
                            // with ToString; the other item kinds use its Name, and audio files
                            // use the string itself.
                            str = Components.RM.GetString("DEVICE") + " " + Components.RM.GetString("CHANGED") + ": " + ((IxvaraDevice)this.Data[1]).ToString();
                            break;

                        case UndoStepType.DeviceInserted:
                            str = Components.RM.GetString("DEVICE") + " " + Components.RM.GetString("INSERTED") + ": " + ((IxvaraDevice)this.Data[1]).ToString();
                            break;

                        case UndoStepType.DeviceRemoved:
                            str = Components.RM.GetString("DEVICE") + " " + Components.RM.GetString("DELETED") + ": " + ((IxvaraDevice)this.Data[1]).ToString();
                            break;

                        case UndoStepType.HardwareCommandChanged:
                            str = Components.RM.GetString("HARDWARE_COMMAND") + " " + Components.RM.GetString("CHANGED") + ": " + ((IxvaraCommand)this.Data[1]).ToString();
                            break;

                        case UndoStepType.HardwareCommandInserted:
                            str = Components.RM.GetString("HARDWARE_COMMAND") + " " + Components.RM.GetString("INSERTED") + ": " + ((IxvaraCommand)this.Data[1]).ToString();
                            break;

                        case UndoStepType.HardwareCommandRemoved:
                            str = Components.RM.GetString("HARDWARE_COMMAND") + " " + Components.RM.GetString("DELETED") + ": " + ((IxvaraCommand)this.Data[1]).ToString();
                            break;

                        case UndoStepType.MacroChanged:
                            str = Components.RM.GetString("MACRO") + " " + Components.RM.GetString("CHANGED") + ": " + ((MacroFunction)this.Data[1]).Name;
                            break;

                        case UndoStepType.MacroInserted:
                            str = Components.RM.GetString("MACRO") + " " + Components.RM.GetString("INSERTED") + ": " + ((MacroFunction)this.Data[1]).Name;
                            break;

                        case UndoStepType.MacroRemoved:
                            str = Components.RM.GetString("MACRO") + " " + Components.RM.GetString("DELETED") + ": " + ((MacroFunction)this.Data[1]).Name;
                            break;

                        case UndoStepType.ObjectOneLayerAhead:
                            str = Components.RM.GetString("ONE_LAYER_FORE");
                            break;

                        case UndoStepType.ObjectOneLayerBack:
                            str = Components.RM.GetString("ONE_LAYER_BACK");
                            break;

                        case UndoStepType.ObjectPropertyChanged:
                            // The name shown belongs to the instance currently held in Data[2],
                            // which Execute swaps on every run.
                            str = Components.RM.GetString("OBJECT") + " " + ((ControlProperties)this.Data[2]).Name + " " + Components.RM.GetString("CHANGED");
                            break;

                        case UndoStepType.ObjectsBringToFront:
                            str = Components.RM.GetString("FOREGROUND");
                            break;

                        case UndoStepType.ObjectsInserted:
                            // One object gets the singular wording; otherwise the count leads, so
                            // three inserted controls give "3 " followed by the OBJECTS and
                            // INSERTED strings. A count of 0 takes the plural branch.
                            count = ((List<ControlProperties>)this.Data[1]).Count;
                            if (count == 1) {
                                str = Components.RM.GetString("OBJECT") + " " + Components.RM.GetString("INSERTED");
                            } else {
                                str = count + " " + Components.RM.GetString("OBJECTS") + " " + Components.RM.GetString("INSERTED");
                            }
                            break;

                        case UndoStepType.ObjectsMoved:
                            // The count comes from the index list in Data[2], the controls the
                            // move applied to, because Data[1] holds the offset.
                            count = ((List<int>)this.Data[2]).Count;
                            if (count == 1) {
                                str = Components.RM.GetString("OBJECT") + "-" + Components.RM.GetString("MOVED");
                            } else {
                                str = count + " " + Components.RM.GetString("OBJECTS") + ": " + Components.RM.GetString("MOVED");
                            }
                            break;

                        case UndoStepType.ObjectsResizedAndMoved:
                            // Data[3] holds the index list here because Data[1] and Data[2] carry
                            // the offset and the size change. The text uses the same MOVED wording
                            // as a plain move.
                            count = ((List<int>)this.Data[3]).Count;
                            if (count == 1) {
                                str = Components.RM.GetString("OBJECT") + "-" + Components.RM.GetString("MOVED");
                            } else {
                                str = count + " " + Components.RM.GetString("OBJECTS") + ": " + Components.RM.GetString("MOVED");
                            }
                            break;

                        case UndoStepType.ObjectsRemoved:
                            count = ((List<ControlProperties>)this.Data[1]).Count;
                            if (count == 1) {
                                str = Components.RM.GetString("OBJECT") + " " + Components.RM.GetString("DELETED");
                            } else {
                                str = count + " " + Components.RM.GetString("OBJECTS") + " " + Components.RM.GetString("DELETED");
                            }
                            break;

                        case UndoStepType.ObjectsResized:
                            count = ((List<int>)this.Data[2]).Count;
                            if (count == 1) {
                                str = Components.RM.GetString("OBJECT") + "-" + Components.RM.GetString("RESIZED");
                            } else {
                                str = count + " " + Components.RM.GetString("OBJECTS") + ": " + Components.RM.GetString("RESIZED");
                            }
                            break;

                        case UndoStepType.ObjectsSentToBack:
                            str = Components.RM.GetString("BACKGROUND");
                            break;

                        case UndoStepType.ObjectTemplateChanged:
                            // Counts the dictionary keys, one per control whose template changed.
                            // After an Execute that skipped controls which no longer exist,
                            // Data[0] has fewer keys, so the count can drop, for example from 3 to
                            // 2.
                            count = ((Dictionary<int, ControlTemplate>)this.Data[0]).Keys.Count;
                            if (count == 1) {
                                str = Components.RM.GetString("OBJECT") + "-" + Components.RM.GetString("DESIGN") + " " + Components.RM.GetString("CHANGED");
                            } else {
                                str = count + "x " + Components.RM.GetString("OBJECT") + "-" + Components.RM.GetString("DESIGN") + " " + Components.RM.GetString("CHANGED");
                            }
                            break;

                        case UndoStepType.OnLoadCommandChanged:
                            str = Components.RM.GetString("ONLOAD_COMMAND") + " " + Components.RM.GetString("CHANGED") + ": " + ((IxvaraCommand)this.Data[1]).ToString();
                            break;

                        case UndoStepType.OnLoadCommandInserted:
                            str = Components.RM.GetString("ONLOAD_COMMAND") + " " + Components.RM.GetString("INSERTED") + ": " + ((IxvaraCommand)this.Data[1]).ToString();
                            break;

                        case UndoStepType.OnLoadCommandRemoved:
                            str = Components.RM.GetString("ONLOAD_COMMAND") + " " + Components.RM.GetString("DELETED") + ": " + ((IxvaraCommand)this.Data[1]).ToString();
                            break;

                        case UndoStepType.PageInserted:
                            str = Components.RM.GetString("PAGE") + " " + Components.RM.GetString("INSERTED") + ": " + ((PageProperties)this.Data[1]).Name;
                            break;

                        case UndoStepType.PagePropertyChanged:
                            str = Components.RM.GetString("PAGE") + " " + Components.RM.GetString("CHANGED") + ": " + ((PageProperties)this.Data[1]).Name;
                            break;

                        case UndoStepType.PageRemoved:
                            str = Components.RM.GetString("PAGE") + " " + Components.RM.GetString("DELETED") + ": " + ((PageProperties)this.Data[1]).Name;
                            break;

                        case UndoStepType.PageTemplateChanged:
                            str = Components.RM.GetString("PAGE") + "-" + Components.RM.GetString("DESIGN") + " " + Components.RM.GetString("CHANGED");
                            break;

                        case UndoStepType.ScheduledCommandChanged:
                            str = Components.RM.GetString("SCHEDULED_COMMAND") + " " + Components.RM.GetString("CHANGED") + ": " + ((ScheduledOperations)this.Data[1]).Name;
                            break;

                        case UndoStepType.ScheduledCommandInserted:
                            str = Components.RM.GetString("SCHEDULED_COMMAND") + " " + Components.RM.GetString("INSERTED") + ": " + ((ScheduledOperations)this.Data[1]).Name;
                            break;

                        case UndoStepType.ScheduledCommandRemoved:
                            str = Components.RM.GetString("SCHEDULED_COMMAND") + " " + Components.RM.GetString("DELETED") + ": " + ((ScheduledOperations)this.Data[1]).Name;
                            break;

                        case UndoStepType.TemplateRemoved:
                            // Names the template held in Data[0]; after a redo, that is the clone
                            // Execute stored.
                            str = Components.RM.GetString("TEMLATE") + " " + ((ControlTemplate)this.Data[0]).Name + " " + Components.RM.GetString("DELETED");
                            break;

                        case UndoStepType.TimerChanged:
                            str = Components.RM.GetString("TIMERS") + " " + Components.RM.GetString("CHANGED") + ": " + ((IxvaraTimer)this.Data[1]).Name;
                            break;

                        case UndoStepType.TimerInserted:
                            str = Components.RM.GetString("TIMERS") + " " + Components.RM.GetString("INSERTED") + ": " + ((IxvaraTimer)this.Data[1]).Name;
                            break;

                        case UndoStepType.TimerRemoved:
                            str = Components.RM.GetString("TIMERS") + " " + Components.RM.GetString("DELETED") + ": " + ((IxvaraTimer)this.Data[1]).Name;
                            break;

                        case UndoStepType.VariableChanged:
                            str = "Variable " + Components.RM.GetString("CHANGED") + ": " + ((SystemVariable)this.Data[1]).Name;
                            break;

                        case UndoStepType.VariableInserted:
                            str = "Variable " + Components.RM.GetString("INSERTED") + ": " + ((SystemVariable)this.Data[1]).Name;
                            break;

                        case UndoStepType.VariableRemoved:
                            str = "Variable " + Components.RM.GetString("DELETED") + ": " + ((SystemVariable)this.Data[1]).Name;
                            break;

                        case UndoStepType.iPhoneStructureChanged:
                            str = "Project structure changed";
                            break;
                    }
                } catch {
                }
                this.Text = str;
            }

            /// <summary>
            /// Applies the step in the direction given by Mode, then flips Mode. Three patterns
            /// recur. Insert/remove kinds undo by removing at the stored index and redo by
            /// inserting the stored item there. Changed kinds swap the stored item with the
            /// project's current one, doing the same work in both modes. Move and resize kinds
            /// subtract a stored delta whose sign depends on Mode. Items are found by list
            /// position, so steps must run in the order the buffer's scans give them.
            /// </summary>
            public void Execute() {
                int pageIndex;
                List<ControlProperties> collection;
                Point point;
                List<int> list;
                ControlProperties properties;
                Size size;
                ControlProperties resizedControl;
                List<int> order;
                List<int> previousOrder;
                Dictionary<int, ControlTemplate> templates;
                Dictionary<int, ControlTemplate> previousTemplates;
                ControlTemplate previousTemplate;
                int index;
                IxvaraDevice device;
                int itemIndex;
                IxvaraDevice previousDevice;
                IxvaraCommand command;
                IxvaraCommand previousCommand;
                SystemVariable variable;
                SystemVariable previousVariable;
                IxvaraTimer timer;
                IxvaraTimer previousTimer;
                IxvaraCommand previousOnLoadCommand;
                ScheduledOperations operations;
                ScheduledOperations previousOperations;
                MacroFunction function;
                MacroFunction previousFunction;
                string audioFile;
                string previousAudioFile;
                ControlTemplate removedTemplate;
                List<int> controlIds;
                PageProperties page;
                PageProperties newPage;
                Dictionary<int, PageTemplate> pageTemplates;
                Dictionary<int, PageTemplate> previousPageTemplates;
                PageTemplate previousPageTemplate;
                List<Floor> floors;
                List<Floor> previousFloors;
                // The control and page cases finish by making the step's page active through
                // ActivePageIndex. The list-item kinds, such as devices and timers, leave it as it
                // is.
                switch (this.Type) {
                    case UndoStepType.ObjectsInserted:
                        pageIndex = (int)this.Data[0];
                        collection = (List<ControlProperties>)this.Data[1];
                        // Undo removes each stored control instance from the page. Redo inserts
                        // each one at index 0 in turn, so the last control in the collection ends
                        // up first: [a, b] inserted into [x] gives [b, a, x].
                        if (this.Mode == TCUndoStep.UndoStepMode.Undo) {
                            foreach (ControlProperties control in collection) {
                                Program.CurrentProject.Pages[pageIndex].Controls.Remove(control);
                            }
                        } else {
                            foreach (ControlProperties control in collection) {
                                Program.CurrentProject.Pages[pageIndex].Controls.Insert(0, control);
                            }
                        }
                        Program.CurrentProject.ActivePageIndex = pageIndex;
                        break;

                    case UndoStepType.ObjectsRemoved:
                        pageIndex = (int)this.Data[0];
                        collection = (List<ControlProperties>)this.Data[1];
                        if (this.Mode == TCUndoStep.UndoStepMode.Undo) {
                            // Data[2] holds each control's list position at its removal, in the
                            // collection's order (last removed first), so every control comes back
                            // at its former position and earlier index-based steps stay valid.
                            list = (List<int>)this.Data[2];
                            for (int i = 0; i < collection.Count; i++) {
                                Program.CurrentProject.Pages[pageIndex].Controls.Insert(list[i], collection[i]);
                            }
                        } else {
                            // Redo removes the same instances again. Their positions for a later
                            // undo are already in Data[2] and are not recomputed.
                            foreach (ControlProperties control in collection) {
                                Program.CurrentProject.Pages[pageIndex].Controls.Remove(control);
                            }
                        }
                        Program.CurrentProject.ActivePageIndex = pageIndex;
                        break;

                    case UndoStepType.ObjectsMoved:
                        pageIndex = (int)this.Data[0];
                        // Data[1] holds the offset the move applied. Undo subtracts it; redo
                        // negates it first, so the same subtraction adds it back. With an offset
                        // of (10, 5), a control at (110, 105) goes to (100, 100) on undo and back
                        // to (110, 105) on redo. Data is never rewritten, so the offset keeps its
                        // recorded sign.
                        point = (Point)this.Data[1];
                        list = (List<int>)this.Data[2];
                        if (this.Mode == TCUndoStep.UndoStepMode.Redo) {
                            point = new Point(-point.X, -point.Y);
                        }
                        // Controls are addressed by their index in the page's list, so this relies
                        // on the page's control order matching the order at the time the step was
                        // recorded.
                        foreach (int controlIndex in list) {
                            properties = Program.CurrentProject.Pages[pageIndex].Controls[controlIndex];
                            properties.RealLocation = new Point(properties.RealLocation.X - point.X, properties.RealLocation.Y - point.Y);
                        }
                        Program.CurrentProject.ActivePageIndex = pageIndex;
                        break;

                    case UndoStepType.ObjectsResized:
                        pageIndex = (int)this.Data[0];
                        // Same sign rule as the move, with Data[1] as the size change. Undo
                        // subtracts it from RealSize and redo adds it: a change of (20, -4) turns
                        // 120x40 into 100x44 on undo.
                        size = (Size)this.Data[1];
                        list = (List<int>)this.Data[2];
                        if (this.Mode == TCUndoStep.UndoStepMode.Redo) {
                            size = new Size(-size.Width, -size.Height);
                        }
                        foreach (int controlIndex in list) {
                            resizedControl = Program.CurrentProject.Pages[pageIndex].Controls[controlIndex];
                            resizedControl.RealSize = new Size(resizedControl.RealSize.Width - size.Width, resizedControl.RealSize.Height - size.Height);
                        }
                        Program.CurrentProject.ActivePageIndex = pageIndex;
                        break;

                    case UndoStepType.ObjectsResizedAndMoved:
                        pageIndex = (int)this.Data[0];
                        point = (Point)this.Data[1];
                        size = (Size)this.Data[2];
                        list = (List<int>)this.Data[3];
                        // The offset and the size change flip sign together, so both parts of the
                        // step always run in the same direction.
                        if (this.Mode == TCUndoStep.UndoStepMode.Redo) {
                            point = new Point(-point.X, -point.Y);
                            size = new Size(-size.Width, -size.Height);
                        }
                        foreach (int controlIndex in list) {
                            ControlProperties control = Program.CurrentProject.Pages[pageIndex].Controls[controlIndex];
                            control.RealLocation = new Point(control.RealLocation.X - point.X, control.RealLocation.Y - point.Y);
                            control.RealSize = new Size(control.RealSize.Width - size.Width, control.RealSize.Height - size.Height);
                        }
                        Program.CurrentProject.ActivePageIndex = pageIndex;
                        break;

                    // All four layer moves share one swap. Data[1] holds the full id order the
                    // page should get; it is rebuilt into a new control list, the current order is
                    // saved, and the saved order replaces Data[1]. The next Execute therefore
                    // restores it in either mode. For example, Data[1] = [3, 1, 2] on a page
                    // ordered [1, 2, 3] sets [3, 1, 2] and leaves [1, 2, 3] in Data[1].
                    case UndoStepType.ObjectOneLayerAhead:
                    case UndoStepType.ObjectOneLayerBack:
                    case UndoStepType.ObjectsBringToFront:
                    case UndoStepType.ObjectsSentToBack:
                        pageIndex = (int)this.Data[0];
                        order = (List<int>)this.Data[1];
                        previousOrder = new List<int>();
                        collection = new List<ControlProperties>();
                        foreach (int id in order) {
                            // The ids are looked up on the step's own page, whichever page is
                            // active.
                            collection.Add(Program.CurrentProject.Pages[pageIndex].Controls.Find(delegate(ControlProperties p) {
                                return p.Id == id;
                            }));
                        }
                        // The current order must be read before the assignment below replaces the
                        // list, because afterwards the old order is gone.
                        foreach (ControlProperties control in Program.CurrentProject.Pages[pageIndex].Controls) {
                            previousOrder.Add(control.Id);
                        }
                        // A new list object is assigned instead of reordering the existing one in
                        // place.
                        Program.CurrentProject.Pages[pageIndex].Controls = collection;
                        this.Data[1] = previousOrder;
                        Program.CurrentProject.ActivePageIndex = pageIndex;
                        break;

                    case UndoStepType.ObjectPropertyChanged:
                        // Swaps the stored ControlProperties with the control of the same id; its
                        // index may have changed since (deleted controls come back at the front).
                        // Afterwards Data[2] holds the replaced instance, so the next Execute
                        // swaps them back. A bad index or cast is swallowed, and in that case Mode
                        // is still flipped below.
                        try {
                            pageIndex = (int)this.Data[0];
                            ControlProperties newControl = (ControlProperties)this.Data[2];
                            int controlIndex = Program.CurrentProject.Properties.Pages[pageIndex].Controls.FindIndex(c => c.Id == newControl.Id);
                            ControlProperties oldControl = Program.CurrentProject.Properties.Pages[pageIndex].Controls[controlIndex];
                            Program.CurrentProject.Properties.Pages[pageIndex].Controls[controlIndex] = newControl;
                            this.Data[2] = oldControl;
                            // Text is rebuilt because the name it shows is read from Data[2],
                            // which now holds the other instance.
                            this.SetText(this.Type);
                            Program.CurrentProject.ActivePageIndex = pageIndex;
                        } catch {
                        }
                        break;

                    // Data[0] maps control ids to the template each control should get. Each
                    // control's current template is kept by reference in previousTemplates, which
                    // replaces Data[0] after the loop, so the next Execute swaps them back. If an
                    // exception stops the loop, the controls already switched keep their new
                    // templates, Data[0] is left as it was, and Mode is still flipped below.
                    case UndoStepType.ObjectTemplateChanged:
                        try {
                            templates = (Dictionary<int, ControlTemplate>)this.Data[0];
                            previousTemplates = new Dictionary<int, ControlTemplate>();
                            foreach (int controlId in templates.Keys) {
                                // A control that is gone since, such as one of a special page the
                                // jukebox settings switched off, is left out of both directions.
                                if (Program.CurrentProject.Properties.FindControl(controlId) == null)
                                    continue;
                                // The current template is read before the assignment so the swap
                                // can be recorded. CreateObjectImages then runs on the control
                                // that now has its new template.
                                previousTemplate = Program.CurrentProject.Properties.FindControl(controlId).Template;
                                Program.CurrentProject.Properties.FindControl(controlId).Template = templates[controlId];
                                Program.CurrentProject.Properties.FindControl(controlId).CreateObjectImages();
                                // A template carrying the DEFAULT_TEMPLATE name is also installed
                                // as the project's default for its kind. The kind is decided by
                                // runtime type, checked in the order written. A template of none
                                // of the nine listed types is applied to the control only.
                                if (templates[controlId].Name == Components.RM.GetString("DEFAULT_TEMPLATE")) {
                                    if (templates[controlId] is ControlTemplateButton) {
                                        Program.CurrentProject.Design.TemplateButton = (ControlTemplateButton)templates[controlId];
                                    } else if (templates[controlId] is ControlTemplateChart) {
                                        Program.CurrentProject.Design.TemplateChart = (ControlTemplateChart)templates[controlId];
                                    } else if (templates[controlId] is ControlTemplateFader) {
                                        Program.CurrentProject.Design.TemplateFader = (ControlTemplateFader)templates[controlId];
                                    } else if (templates[controlId] is ControlTemplateIndicator) {
                                        Program.CurrentProject.Design.TemplateIndicator = (ControlTemplateIndicator)templates[controlId];
                                    } else if (templates[controlId] is ControlTemplateKeyboard) {
                                        Program.CurrentProject.Design.TemplateKeyboard = (ControlTemplateKeyboard)templates[controlId];
                                    } else if (templates[controlId] is ControlTemplateLabel) {
                                        Program.CurrentProject.Design.TemplateLabel = (ControlTemplateLabel)templates[controlId];
                                    } else if (templates[controlId] is ControlTemplateMedia) {
                                        Program.CurrentProject.Design.TemplateMedia = (ControlTemplateMedia)templates[controlId];
                                    } else if (templates[controlId] is ControlTemplateStatusbar) {
                                        Program.CurrentProject.Design.TemplateStatusbar = (ControlTemplateStatusbar)templates[controlId];
                                    } else if (templates[controlId] is ControlTemplateTextfield) {
                                        Program.CurrentProject.Design.TemplateTextfield = (ControlTemplateTextfield)templates[controlId];
                                    }
                                } else if (templates[controlId].Name != Components.RM.GetString("NO_TEMPLATE")) {
                                    // The project's template of that name and kind is replaced, as
                                    // Main2005.SCObject_TemplateChanged does.
                                    ControlTemplate stored = Program.CurrentProject.Properties.GetObjectTemplateByName(templates[controlId].Name,
                                        Program.CurrentProject.Properties.FindControl(controlId).ObjectType);
                                    if (stored != null)
                                        Program.CurrentProject.Properties.Templates[Program.CurrentProject.Properties.Templates.IndexOf(stored)] = templates[controlId];
                                }
                                previousTemplates.Add(controlId, previousTemplate);
                            }
                            this.Data[0] = previousTemplates;
                            this.SetText(this.Type);
                            // Assigns the current value back to ActivePageIndex, so its setter
                            // runs again for the page already shown.
                            Program.CurrentProject.ActivePageIndex = Program.CurrentProject.ActivePageIndex;
                            Program.MainApplication.UpdatePageSelector();
                            Program.MainApplication.UpdateTemplatesSelector(false);
                        } catch {
                        }
                        break;

                    // Data[0] is the device's list position and Data[1] the device. Undo removes
                    // whatever sits at that position, so the device list must be in the state it
                    // had right after the insert.
                    case UndoStepType.DeviceInserted:
                        index = (int)this.Data[0];
                        device = (IxvaraDevice)this.Data[1];
                        if (this.Mode == TCUndoStep.UndoStepMode.Undo) {
                            Program.CurrentProject.RemoveDeviceAt(index, false);
                        } else {
                            Program.CurrentProject.InsertDevice(device, index, false);
                        }
                        break;

                    // Swap step. The device now at the index is saved, the stored one takes its
                    // place, and the saved one goes into Data[1]. If A was replaced by B, Data[1]
                    // must hold A when the step is added: undo sets A and keeps B, and redo sets B
                    // again. Mode plays no part.
                    case UndoStepType.DeviceChanged:
                        itemIndex = (int)this.Data[0];
                        device = (IxvaraDevice)this.Data[1];
                        previousDevice = Program.CurrentProject.Devices[itemIndex];
                        Program.CurrentProject.UpdateDevice(itemIndex, device, false);
                        this.Data[1] = previousDevice;
                        this.SetText(this.Type);
                        break;

                    // Mirror of DeviceInserted: undo puts the stored device back at its old index,
                    // and redo removes it at that index again.
                    case UndoStepType.DeviceRemoved:
                        index = (int)this.Data[0];
                        device = (IxvaraDevice)this.Data[1];
                        if (this.Mode == TCUndoStep.UndoStepMode.Undo) {
                            Program.CurrentProject.InsertDevice(device, index, false);
                        } else {
                            Program.CurrentProject.RemoveDeviceAt(index, false);
                        }
                        break;

                    // Same [index, item] layout as the device kinds, applied to the hardware
                    // command list.
                    case UndoStepType.HardwareCommandInserted:
                        itemIndex = (int)this.Data[0];
                        command = (IxvaraCommand)this.Data[1];
                        if (this.Mode == TCUndoStep.UndoStepMode.Undo) {
                            Program.CurrentProject.RemoveHardwareCommandAt(itemIndex, false);
                        } else {
                            Program.CurrentProject.InsertHardwareCommand(command, itemIndex, false);
                        }
                        break;

                    // The current command is read from Properties.HardwareCommands before
                    // UpdateHardwareCommand overwrites that slot. It is then stored for the
                    // opposite direction.
                    case UndoStepType.HardwareCommandChanged:
                        itemIndex = (int)this.Data[0];
                        command = (IxvaraCommand)this.Data[1];
                        previousCommand = Program.CurrentProject.Properties.HardwareCommands[itemIndex];
                        Program.CurrentProject.UpdateHardwareCommand(itemIndex, command, false);
                        this.Data[1] = previousCommand;
                        this.SetText(this.Type);
                        break;

                    case UndoStepType.HardwareCommandRemoved:
                        itemIndex = (int)this.Data[0];
                        command = (IxvaraCommand)this.Data[1];
                        if (this.Mode == TCUndoStep.UndoStepMode.Undo) {
                            Program.CurrentProject.InsertHardwareCommand(command, itemIndex, false);
                        } else {
                            Program.CurrentProject.RemoveHardwareCommandAt(itemIndex, false);
                        }
                        break;

                    // System variables follow the same insert/remove pattern: Data[0] is the
                    // position and Data[1] the variable.
                    case UndoStepType.VariableInserted:
                        itemIndex = (int)this.Data[0];
                        variable = (SystemVariable)this.Data[1];
                        if (this.Mode == TCUndoStep.UndoStepMode.Undo) {
                            Program.CurrentProject.RemoveSystemVariableAt(itemIndex, false);
                        } else {
                            Program.CurrentProject.InsertSystemVariable(variable, itemIndex, false);
                        }
                        break;

                    // Changed kinds never check Mode. Each Execute puts Data[1] into the slot and
                    // keeps the replaced variable, so alternating calls toggle between the two
                    // versions.
                    case UndoStepType.VariableChanged:
                        itemIndex = (int)this.Data[0];
                        variable = (SystemVariable)this.Data[1];
                        previousVariable = Program.CurrentProject.Properties.SystemVariables[itemIndex];
                        Program.CurrentProject.UpdateSystemVariable(itemIndex, variable, false);
                        this.Data[1] = previousVariable;
                        this.SetText(this.Type);
                        break;

                    case UndoStepType.VariableRemoved:
                        itemIndex = (int)this.Data[0];
                        variable = (SystemVariable)this.Data[1];
                        if (this.Mode == TCUndoStep.UndoStepMode.Undo) {
                            Program.CurrentProject.InsertSystemVariable(variable, itemIndex, false);
                        } else {
                            Program.CurrentProject.RemoveSystemVariableAt(itemIndex, false);
                        }
                        break;

                    // Undoing an insert removes by index only; the stored timer is kept for a
                    // later redo.
                    case UndoStepType.TimerInserted:
                        itemIndex = (int)this.Data[0];
                        timer = (IxvaraTimer)this.Data[1];
                        if (this.Mode == TCUndoStep.UndoStepMode.Undo) {
                            Program.CurrentProject.RemoveTimerAt(itemIndex, false);
                        } else {
                            Program.CurrentProject.InsertTimer(timer, itemIndex, false);
                        }
                        break;

                    // Text is rebuilt after the swap because it names the timer now held in
                    // Data[1].
                    case UndoStepType.TimerChanged:
                        itemIndex = (int)this.Data[0];
                        timer = (IxvaraTimer)this.Data[1];
                        previousTimer = Program.CurrentProject.Properties.Timers[itemIndex];
                        Program.CurrentProject.UpdateTimer(itemIndex, timer, false);
                        this.Data[1] = previousTimer;
                        this.SetText(this.Type);
                        break;

                    case UndoStepType.TimerRemoved:
                        itemIndex = (int)this.Data[0];
                        timer = (IxvaraTimer)this.Data[1];
                        if (this.Mode == TCUndoStep.UndoStepMode.Undo) {
                            Program.CurrentProject.InsertTimer(timer, itemIndex, false);
                        } else {
                            Program.CurrentProject.RemoveTimerAt(itemIndex, false);
                        }
                        break;

                    // Same pattern as the hardware commands, carried out through the on-load
                    // command methods of the project.
                    case UndoStepType.OnLoadCommandInserted:
                        itemIndex = (int)this.Data[0];
                        command = (IxvaraCommand)this.Data[1];
                        if (this.Mode == TCUndoStep.UndoStepMode.Undo) {
                            Program.CurrentProject.RemoveOnLoadCommandAt(itemIndex, false);
                        } else {
                            Program.CurrentProject.InsertOnLoadCommand(command, itemIndex, false);
                        }
                        break;

                    case UndoStepType.OnLoadCommandChanged:
                        itemIndex = (int)this.Data[0];
                        command = (IxvaraCommand)this.Data[1];
                        previousOnLoadCommand = Program.CurrentProject.Properties.OnLoadCommands[itemIndex];
                        Program.CurrentProject.UpdateOnLoadCommand(itemIndex, command, false);
                        this.Data[1] = previousOnLoadCommand;
                        this.SetText(this.Type);
                        break;

                    case UndoStepType.OnLoadCommandRemoved:
                        itemIndex = (int)this.Data[0];
                        command = (IxvaraCommand)this.Data[1];
                        if (this.Mode == TCUndoStep.UndoStepMode.Undo) {
                            Program.CurrentProject.InsertOnLoadCommand(command, itemIndex, false);
                        } else {
                            Program.CurrentProject.RemoveOnLoadCommandAt(itemIndex, false);
                        }
                        break;

                    // Redo reinserts the same ScheduledOperations instance that was stored when
                    // the step was recorded.
                    case UndoStepType.ScheduledCommandInserted:
                        itemIndex = (int)this.Data[0];
                        operations = (ScheduledOperations)this.Data[1];
                        if (this.Mode == TCUndoStep.UndoStepMode.Undo) {
                            Program.CurrentProject.RemoveScheduledCommandAt(itemIndex, false);
                        } else {
                            Program.CurrentProject.InsertScheduledCommand(operations, itemIndex, false);
                        }
                        break;

                    case UndoStepType.ScheduledCommandChanged:
                        itemIndex = (int)this.Data[0];
                        operations = (ScheduledOperations)this.Data[1];
                        previousOperations = Program.CurrentProject.Properties.ScheduledCommands[itemIndex];
                        Program.CurrentProject.UpdateScheduledCommand(itemIndex, operations, false);
                        this.Data[1] = previousOperations;
                        this.SetText(this.Type);
                        break;

                    case UndoStepType.ScheduledCommandRemoved:
                        itemIndex = (int)this.Data[0];
                        operations = (ScheduledOperations)this.Data[1];
                        if (this.Mode == TCUndoStep.UndoStepMode.Undo) {
                            Program.CurrentProject.InsertScheduledCommand(operations, itemIndex, false);
                        } else {
                            Program.CurrentProject.RemoveScheduledCommandAt(itemIndex, false);
                        }
                        break;

                    // Macros follow the same pattern; the MacroFunction in Data[1] is also what
                    // SetText names.
                    case UndoStepType.MacroInserted:
                        itemIndex = (int)this.Data[0];
                        function = (MacroFunction)this.Data[1];
                        if (this.Mode == TCUndoStep.UndoStepMode.Undo) {
                            Program.CurrentProject.RemoveMacroFunctionAt(itemIndex, false);
                        } else {
                            Program.CurrentProject.InsertMacroFunction(function, itemIndex, false);
                        }
                        break;

                    case UndoStepType.MacroChanged:
                        itemIndex = (int)this.Data[0];
                        function = (MacroFunction)this.Data[1];
                        previousFunction = Program.CurrentProject.Properties.MacroFunctions[itemIndex];
                        Program.CurrentProject.UpdateMacroFunction(itemIndex, function, false);
                        this.Data[1] = previousFunction;
                        this.SetText(this.Type);
                        break;

                    case UndoStepType.MacroRemoved:
                        itemIndex = (int)this.Data[0];
                        function = (MacroFunction)this.Data[1];
                        if (this.Mode == TCUndoStep.UndoStepMode.Undo) {
                            Program.CurrentProject.InsertMacroFunction(function, itemIndex, false);
                        } else {
                            Program.CurrentProject.RemoveMacroFunctionAt(itemIndex, false);
                        }
                        break;

                    // Audio files are plain strings here; Data[1] is the file entry itself.
                    case UndoStepType.AudioFileInserted:
                        itemIndex = (int)this.Data[0];
                        audioFile = (string)this.Data[1];
                        if (this.Mode == TCUndoStep.UndoStepMode.Undo) {
                            Program.CurrentProject.RemoveAudioFileAt(itemIndex, false);
                        } else {
                            Program.CurrentProject.InsertAudioFile(audioFile, itemIndex, false);
                        }
                        break;

                    // Swaps the string at the index with Data[1], in the same way as the other
                    // changed kinds.
                    case UndoStepType.AudioFileChanged:
                        itemIndex = (int)this.Data[0];
                        audioFile = (string)this.Data[1];
                        previousAudioFile = Program.CurrentProject.Properties.AudioFiles[itemIndex];
                        Program.CurrentProject.UpdateAudioFile(itemIndex, audioFile, false);
                        this.Data[1] = previousAudioFile;
                        this.SetText(this.Type);
                        break;

                    case UndoStepType.AudioFileRemoved:
                        itemIndex = (int)this.Data[0];
                        audioFile = (string)this.Data[1];
                        if (this.Mode == TCUndoStep.UndoStepMode.Undo) {
                            Program.CurrentProject.InsertAudioFile(audioFile, itemIndex, false);
                        } else {
                            Program.CurrentProject.RemoveAudioFileAt(itemIndex, false);
                        }
                        break;

                    // Data[0] holds the removed template and Data[1] the ids of the controls that
                    // used it. Undo adds the template back and points each listed control at the
                    // last entry of Templates, which relies on AddTemplate having placed it there.
                    // Redo first stores a clone in Data[0], so a later undo adds the clone rather
                    // than the instance handed to RemoveTemplate.
                    case UndoStepType.TemplateRemoved:
                        removedTemplate = (ControlTemplate)this.Data[0];
                        controlIds = (List<int>)this.Data[1];
                        if (this.Mode == TCUndoStep.UndoStepMode.Undo) {
                            Program.CurrentProject.AddTemplate(removedTemplate);
                            foreach (int controlId in controlIds) {
                                Program.CurrentProject.Properties.FindControl(controlId).Template = Program.CurrentProject.Properties.Templates[Program.CurrentProject.Properties.Templates.Count - 1];
                            }
                        } else {
                            this.Data[0] = (ControlTemplate)removedTemplate.Clone();
                            this.SetText(this.Type);
                            Program.CurrentProject.RemoveTemplate(removedTemplate, false);
                        }
                        Program.MainApplication.UpdateTemplatesSelector(false);
                        break;

                    // Data[0] is the page index and Data[1] the page. Undo removes the page at
                    // that index and redo reinserts the stored instance. Either way, that index
                    // then becomes the active page.
                    case UndoStepType.PageInserted:
                        pageIndex = (int)this.Data[0];
                        page = (PageProperties)this.Data[1];
                        if (this.Mode == TCUndoStep.UndoStepMode.Undo) {
                            Program.CurrentProject.RemovePageAt(pageIndex, false, false);
                        } else if (this.Mode == TCUndoStep.UndoStepMode.Redo) {
                            Program.CurrentProject.InsertPage(pageIndex, page, false);
                        }
                        Program.CurrentProject.ActivePageIndex = pageIndex;
                        break;

                    // Mirror of PageInserted: undo reinserts the stored page at its old index, and
                    // redo removes it at that index again.
                    case UndoStepType.PageRemoved:
                        pageIndex = (int)this.Data[0];
                        page = (PageProperties)this.Data[1];
                        if (this.Mode == TCUndoStep.UndoStepMode.Undo) {
                            Program.CurrentProject.InsertPage(pageIndex, page, false);
                        } else if (this.Mode == TCUndoStep.UndoStepMode.Redo) {
                            Program.CurrentProject.RemovePageAt(pageIndex, false, false);
                        }
                        Program.CurrentProject.ActivePageIndex = pageIndex;
                        break;

                    // Swaps the whole PageProperties object at the index with the stored one, so
                    // every page setting changes back at once. The replaced page goes into
                    // Data[1], and SetText rebuilds the label from its name. A bad index or cast
                    // is swallowed, and Mode still flips.
                    case UndoStepType.PagePropertyChanged:
                        try {
                            pageIndex = (int)this.Data[0];
                            newPage = (PageProperties)this.Data[1];
                            PageProperties oldPage = Program.CurrentProject.Pages[pageIndex];
                            Program.CurrentProject.Pages[pageIndex] = newPage;
                            this.Data[1] = oldPage;
                            this.SetText(this.Type);
                            Program.CurrentProject.ActivePageIndex = pageIndex;
                        } catch {
                        }
                        break;

                    // Data[0] maps page indexes to the template each page should get. Unlike the
                    // control case, the saved previous template is a Clone of the page's template
                    // rather than the object itself.
                    case UndoStepType.PageTemplateChanged:
                        try {
                            pageTemplates = (Dictionary<int, PageTemplate>)this.Data[0];
                            previousPageTemplates = new Dictionary<int, PageTemplate>();
                            foreach (int templatePageIndex in pageTemplates.Keys) {
                                previousPageTemplate = (PageTemplate)Program.CurrentProject.Pages[templatePageIndex].Template.Clone();
                                Program.CurrentProject.Pages[templatePageIndex].Template = pageTemplates[templatePageIndex];
                                // A template with the DEFAULT_TEMPLATE name also becomes the
                                // project's page default in Design.TemplatePage.
                                if (pageTemplates[templatePageIndex].Name == Components.RM.GetString("DEFAULT_TEMPLATE")) {
                                    Program.CurrentProject.Design.TemplatePage = pageTemplates[templatePageIndex];
                                }
                                previousPageTemplates.Add(templatePageIndex, previousPageTemplate);
                                if (templatePageIndex == Program.CurrentProject.ActivePageIndex) {
                                    Program.CurrentProject.ActivePage.Template = pageTemplates[templatePageIndex];
                                }
                            }
                            this.Data[0] = previousPageTemplates;
                            this.SetText(this.Type);
                            Program.MainApplication.UpdatePageSelector();
                        } catch {
                        }
                        break;

                    // Data[0] is a list of floors for Program.CurrentProject.IPhoneStructure. The
                    // current structure is copied with IPhoneEditForm.CloneFloors before it is
                    // replaced, and the copy goes to Data[0], so undo and redo alternate between
                    // the two structures. The tree view is refreshed only while the form exists.
                    case UndoStepType.iPhoneStructureChanged:
                        floors = (List<Floor>)this.Data[0];
                        previousFloors = IPhoneEditForm.CloneFloors(Program.CurrentProject.IPhoneStructure);
                        Program.CurrentProject.IPhoneStructure = floors;
                        this.Data[0] = previousFloors;
                        if (Program.MainApplication.IPhoneForm != null) {
                            Program.MainApplication.IPhoneForm.UpdateTreeViewAfterUndoStep();
                        }
                        break;
                }
                // Direction flips after any case that returns normally, including cases whose
                // errors are swallowed inside a try. An exception thrown outside a try leaves Mode
                // unchanged, and the buffer then raises no ChangedEvent.
                if (this.Mode == TCUndoStep.UndoStepMode.Undo) {
                    this.Mode = TCUndoStep.UndoStepMode.Redo;
                } else if (this.Mode == TCUndoStep.UndoStepMode.Redo) {
                    this.Mode = TCUndoStep.UndoStepMode.Undo;
                }
            }

            /// <summary>
            /// Undo has the value 0, so it is the default Mode of a new step. A step in Undo mode
            /// is the next to be undone; once undone, it stays Redo until it is redone.
            /// </summary>
            public enum UndoStepMode {
                Undo,
                Redo
            }

            /// <summary>
            /// Data layouts as Execute reads them. List-item kinds and the page insert, remove and
            /// property kinds use [index, item]. ObjectsMoved uses [page, offset, indexes],
            /// ObjectsResized [page, size change, indexes] and ObjectsResizedAndMoved [page,
            /// offset, size change, indexes]. ObjectsInserted uses [page, controls], ObjectsRemoved
            /// [page, controls, positions] and the layer kinds [page, id order].
            /// ObjectPropertyChanged reads slots 0 and 2. The two template-changed kinds keep a
            /// dictionary in slot 0, TemplateRemoved uses [template, control ids] and
            /// iPhoneStructureChanged uses [floors].
            /// </summary>
            public enum UndoStepType {
                ObjectsMoved,
                ObjectsResized,
                ObjectsResizedAndMoved,
                ObjectsInserted,
                ObjectsRemoved,
                ObjectsBringToFront,
                ObjectsSentToBack,
                ObjectOneLayerAhead,
                ObjectOneLayerBack,
                ObjectPropertyChanged,
                ObjectTemplateChanged,
                PageInserted,
                PageTemplateChanged,
                PagePropertyChanged,
                PageRemoved,
                DeviceInserted,
                DeviceChanged,
                DeviceRemoved,
                HardwareCommandInserted,
                HardwareCommandChanged,
                HardwareCommandRemoved,
                TimerInserted,
                TimerChanged,
                TimerRemoved,
                MacroInserted,
                MacroChanged,
                MacroRemoved,
                VariableInserted,
                VariableChanged,
                VariableRemoved,
                OnLoadCommandInserted,
                OnLoadCommandChanged,
                OnLoadCommandRemoved,
                ScheduledCommandInserted,
                ScheduledCommandChanged,
                ScheduledCommandRemoved,
                AudioFileInserted,
                AudioFileChanged,
                AudioFileRemoved,
                TemplateRemoved,
                iPhoneStructureChanged
            }
        }
    }
}
