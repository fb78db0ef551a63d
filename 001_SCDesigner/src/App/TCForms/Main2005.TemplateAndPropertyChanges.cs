/*
 * Applies edits from the main designer window's template controls and property editors to the
 * focused page or control. UseTemplate switches the focused item between a named template and a
 * detached copy, and comboTemplates_SelectedIndexChanged assigns the template picked in the combo
 * box. The three change handlers copy values from the property or design editor onto the live
 * controls and into the project's page property list, and record undo steps. All members read and
 * write shared state on Program.CurrentProject (FocusedItem, ActivePage, ActivePageIndex, Pages,
 * Design) and add steps to Program.UndoBuffer. Each change handler swallows any exception, so
 * steps that ran before a throw stay applied and nothing is reported.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using SCDesigner.App.TCControls.PropertiesUI;

namespace SCDesigner.App.TCForms
{
    public partial class Main2005 : Form
    {
        /// <summary>
        /// Switches the focused item between template mode and no-template mode. When useIt is
        /// false, the item's template is replaced by a renamed clone, so the item keeps its current
        /// look but no longer carries a template name. It then shows and enables only the panel
        /// that matches the chosen mode.
        /// </summary>
        private void UseTemplate(bool useIt)
        {
			// With nothing focused, the active page becomes the focused item, so the type checks
			// below act on the page.
			if (Program.CurrentProject.FocusedItem == null)
			{
				Program.CurrentProject.FocusedItem = Program.CurrentProject.ActivePage;
			}

			// Every switch of mode clears the edit-template check box.
			this.chkEditTemplate.Checked = false;

            object obj = Program.CurrentProject.FocusedItem;

            // The flag is set to the inverse of useIt before any template below is reassigned.
            Program.TemplateChangedByDrop = !useIt;

            if (!useIt)    // do not use a template
            {
                if (obj is App.SCControls.SCPage) // page
                {
                    // The template is cloned before it is renamed, so the named template object,
                    // which other items may also reference, keeps its own name and values.
                    SharedLibrary.Code.Templates.PageTemplate t = (SharedLibrary.Code.Templates.PageTemplate)((App.SCControls.SCPage)obj).Template.Clone();
                    t.Name = SharedLibrary.Components.RM.GetString("NO_TEMPLATE");

                    // Assigning only when the names differ means a page already in no-template
                    // mode keeps its existing copy. For example, a page using "Blue" gets a
                    // NO_TEMPLATE clone of Blue, and a second call finds equal names and changes
                    // nothing.
                    if (((App.SCControls.SCPage)obj).Template.Name != t.Name)
                        ((App.SCControls.SCPage)obj).Template = t;
                }
                else if (((!(obj is App.SCControls.SCDesignBed))) && obj is App.SCControls.SCObject) // not design bed
                {
                    // This branch handles every SCObject except the design bed, the same way as
                    // the page branch but with a ControlTemplate clone. Any other focused object
                    // keeps its template.
                    SharedLibrary.Code.Templates.ControlTemplate t = (SharedLibrary.Code.Templates.ControlTemplate)((App.SCControls.SCObject)obj).Template.Clone();
                    t.Name = SharedLibrary.Components.RM.GetString("NO_TEMPLATE");
                    // The same name check as for pages stops a second switch from replacing an
                    // existing detached copy.
                    if (((App.SCControls.SCObject)obj).Template.Name != t.Name)
                        ((App.SCControls.SCObject)obj).Template = t;
                }
            }

            // The chained assignment gives the selection panel's Visible and Enabled and the
            // use-template radio button the value of useIt. The next line gives the opposite value
            // to the properties panel and the no-template radio button.
            this.panelTemplateSelect.Visible = this.panelTemplateSelect.Enabled = this.radioUseTemplate.Checked = useIt;
            this.panelTemplateProperties.Visible = this.panelTemplateProperties.Enabled = this.radioNoTemplate.Checked = !useIt;
        }

        /// <summary>
        /// Assigns the template chosen in the combo box to the focused item, comparing by the
        /// entry's display text. A page only reacts to the default template entry. A control maps
        /// the default entry to its type's default template in Design, and looks up any other name
        /// by name and object type in the project properties.
        /// </summary>
        private void comboTemplates_SelectedIndexChanged(object sender, EventArgs e)
        {
            object obj = Program.CurrentProject.FocusedItem;
            // The default entry is recognised by the localized resource string and by two literal
            // spellings, so either language's name matches.
            String newTemplateName = this.comboTemplates.SelectedItem.ToString();

            if (obj is App.SCControls.SCPage) // page
            {
                // A page changes only when the chosen name differs from its current template and
                // is a default name. Any other name chosen for a page is ignored by this method.
                if ((newTemplateName != ((App.SCControls.SCPage)obj).Template.Name) &&
                    ((newTemplateName == SharedLibrary.Components.RM.GetString("DEFAULT_TEMPLATE")) || (newTemplateName == "Standardvorlage") || (newTemplateName == "Default template")))
                    ((App.SCControls.SCPage)Program.CurrentProject.FocusedItem).Template = (SharedLibrary.Code.Templates.PageTemplate)(Program.CurrentProject.Design.TemplatePage);
            }
            else if ((!(obj is App.SCControls.SCDesignBed)) && (newTemplateName != ((App.SCControls.SCObject)obj).Template.Name)) // not design bed
            {
                // Default template names are routed to the per-type defaults. For example,
                // choosing "Default template" for an SCFader whose template is "Red" assigns
                // Design.TemplateFader.
                if ((newTemplateName == SharedLibrary.Components.RM.GetString("DEFAULT_TEMPLATE")) || (newTemplateName == "Standardvorlage") || (newTemplateName == "Default template"))
                {
                    // The chain covers nine control types. Any other SCObject type, such as
                    // SCWebBrowser, keeps its template when a default name is chosen.
                    if (obj is App.SCControls.SCButton)
                        ((App.SCControls.SCObject)obj).Template = (SharedLibrary.Code.Templates.ControlTemplate)(Program.CurrentProject.Design.TemplateButton);
                    else if (obj is App.SCControls.SCChart)
                        ((App.SCControls.SCObject)obj).Template = (SharedLibrary.Code.Templates.ControlTemplate)(Program.CurrentProject.Design.TemplateChart);
                    else if (obj is App.SCControls.SCFader)
                        ((App.SCControls.SCObject)obj).Template = (SharedLibrary.Code.Templates.ControlTemplate)(Program.CurrentProject.Design.TemplateFader);
                    else if (obj is App.SCControls.SCIndicator)
                        ((App.SCControls.SCObject)obj).Template = (SharedLibrary.Code.Templates.ControlTemplate)(Program.CurrentProject.Design.TemplateIndicator);
                    else if (obj is App.SCControls.SCKeyboard)
                        ((App.SCControls.SCObject)obj).Template = (SharedLibrary.Code.Templates.ControlTemplate)(Program.CurrentProject.Design.TemplateKeyboard);
                    else if (obj is App.SCControls.SCLabel)
                        ((App.SCControls.SCObject)obj).Template = (SharedLibrary.Code.Templates.ControlTemplate)(Program.CurrentProject.Design.TemplateLabel);
                    else if (obj is App.SCControls.SCMedia)
                        ((App.SCControls.SCObject)obj).Template = (SharedLibrary.Code.Templates.ControlTemplate)(Program.CurrentProject.Design.TemplateMedia);
                    else if (obj is App.SCControls.SCStatusBar)
                        ((App.SCControls.SCObject)obj).Template = (SharedLibrary.Code.Templates.ControlTemplate)(Program.CurrentProject.Design.TemplateStatusbar);
                    else if (obj is App.SCControls.SCTextfield)
                        ((App.SCControls.SCObject)obj).Template = (SharedLibrary.Code.Templates.ControlTemplate)(Program.CurrentProject.Design.TemplateTextfield);
                }
                else
                    ((App.SCControls.SCObject)obj).Template = Program.CurrentProject.Properties.GetObjectTemplateByName(this.comboTemplates.SelectedItem.ToString(), ((App.SCControls.SCObject)obj).ObjectType);
            }
        }

        /// <summary>
        /// Commits the page property editor's values to the focused page and to the active page's
        /// entry in Pages. The undo step is recorded first, so it holds the entry that is about to
        /// be replaced.
        /// </summary>
        private void SCPage_PropertyChanged()
        {
            try
            {
                // The index is read once, so the undo step and the write-back refer to the same
                // page.
                Int32 pageIndex = Program.CurrentProject.ActivePageIndex;
                // The cast requires the property editor to be a PagePropertiesUI. Any other editor
                // throws, and the empty catch ends the method silently.
                SharedLibrary.Code.Properties.PageProperties newProperties = ((PagePropertiesUI)this.propertyControl).Properties;

                // The undo step stores the existing Pages entry object itself, not a clone,
                // together with its index.
                Program.UndoBuffer.AddStep(new AppCode.TCUndoBuffer.TCUndoStep(AppCode.TCUndoBuffer.TCUndoStep.UndoStepType.PagePropertyChanged, new List<object> { pageIndex, Program.CurrentProject.Pages[pageIndex] }));

                ((App.SCControls.SCPage)Program.CurrentProject.FocusedItem).Properties = newProperties;

                // Both the live page control and the Pages list receive the same properties object
                // from the editor.
                Program.CurrentProject.Pages[pageIndex] = newProperties;
            }
            catch { }
        }

        /// <summary>
        /// Copies only the property named by type from the editor onto every selected control. A
        /// multi-selection edit therefore changes that one field on all selected controls and
        /// leaves their other fields alone. Each changed control's properties are then written back
        /// into the active page's Controls list and the control is repainted.
        /// </summary>
        private void SCObject_PropertiesChanged(ControlPropertiesUI.PropertyType type)
        {
            try
            {
                Int32 pageIndex = Program.CurrentProject.ActivePageIndex;
                // The focused control's properties are read before any change, both as the undo
                // snapshot and to find its position in the page's Controls list.
                SharedLibrary.Code.Properties.ControlProperties oldItem = ((App.SCControls.SCObject)Program.CurrentProject.FocusedItem).Properties;
                // The editor's properties hold the edited value. For control-specific cases they
                // are cast to the subtype matching the control type.
                SharedLibrary.Code.Properties.ControlProperties newProperties = ((ControlPropertiesUI)this.propertyControl).Properties;

                // An undo step is recorded only when exactly one control is selected. Edits made
                // to a multi-selection add no undo step.
                if (Program.CurrentProject.ActivePage.SelectedObjects.Count == 1)
                {
                    Int32 controlIndex = Program.CurrentProject.Pages[pageIndex].Controls.IndexOf(oldItem);
                    // The snapshot is a clone, so the in-place changes made in the loop below do
                    // not alter the saved state.
                    Program.UndoBuffer.AddStep(new AppCode.TCUndoBuffer.TCUndoStep(AppCode.TCUndoBuffer.TCUndoStep.UndoStepType.ObjectPropertyChanged, new List<object> { pageIndex, controlIndex, oldItem.Clone() }));
                }
                
                foreach (SCDesigner.App.SCControls.SCObject obj in Program.CurrentProject.ActivePage.SelectedObjects)
                {
                    // The write-back index is found by control name. When no entry matches, the
                    // result is -1 and the write-back after the switch is skipped for that
                    // control.
                    Int32 controlIndexSelected = Program.CurrentProject.Pages[pageIndex].FindControlIndexByName(obj.Name);

                    switch (type)
                    {
                        #region Common properties
                        case ControlPropertiesUI.PropertyType.Enabled:
                            obj.Properties.Enabled = newProperties.Enabled;
                            break;
                        case ControlPropertiesUI.PropertyType.Height:
                            // Labels ignore height edits. Other controls take the new height and
                            // keep their current width.
                            if (!(obj is App.SCControls.SCLabel))
                                obj.Properties.RealSize = new System.Drawing.Size(obj.Properties.RealSize.Width, newProperties.RealSize.Height);
                            break;
                        case ControlPropertiesUI.PropertyType.Locked:
                            obj.Properties.LockPositionAndSize = newProperties.LockPositionAndSize;
                            break;
                        case ControlPropertiesUI.PropertyType.Name:
                            // Name and remote index are applied only to a single selection, so
                            // several controls never receive the same value at once.
                            if (Program.CurrentProject.ActivePage.SelectedObjects.Count == 1)
                                obj.Properties.Name = newProperties.Name;
                            break;
                        case ControlPropertiesUI.PropertyType.RemoteIndex:
                            if (Program.CurrentProject.ActivePage.SelectedObjects.Count == 1)
                                obj.Properties.RemoteIndex = newProperties.RemoteIndex;
                            break;
                        case ControlPropertiesUI.PropertyType.Visibility:
                            // The operator and both comparison values are copied together, so the
                            // visibility condition stays consistent.
                            obj.Properties.VisibilityConditionOperator = newProperties.VisibilityConditionOperator;
                            obj.Properties.VisibilityConditionValue1 = newProperties.VisibilityConditionValue1;
                            obj.Properties.VisibilityConditionValue2 = newProperties.VisibilityConditionValue2;
                            break;
                        case ControlPropertiesUI.PropertyType.Width:
                            // Labels also ignore width edits. Other controls keep their height: a
                            // 100x40 control edited to width 120 becomes 120x40.
                            if (!(obj is App.SCControls.SCLabel))
                                obj.Properties.RealSize = new Size(newProperties.RealSize.Width, obj.Properties.RealSize.Height);
                            break;
                        case ControlPropertiesUI.PropertyType.X:
                            // Only X is taken from the editor. A control at (10,20) edited to X 50
                            // moves to (50,20).
                            obj.Properties.RealLocation = new System.Drawing.Point(newProperties.RealLocation.X, obj.Properties.RealLocation.Y);
                            break;
                        case ControlPropertiesUI.PropertyType.Y:
                            obj.Properties.RealLocation = new System.Drawing.Point(obj.Properties.RealLocation.X, newProperties.RealLocation.Y);
                            break;
                        #endregion Common properties

                        #region Media
                        case ControlPropertiesUI.PropertyType.AllowDrawing:
                            // Each control-specific case checks the control's type first, so a
                            // mixed selection only changes the controls of that type.
                            if (obj is App.SCControls.SCMedia)
                                ((App.SCControls.SCMedia)obj).Properties.AllowOverlayDrawing = ((SharedLibrary.Code.Properties.ControlPropertiesMedia)newProperties).AllowOverlayDrawing;
                            break;
                        #endregion

                        #region Statusbar
                        case ControlPropertiesUI.PropertyType.Direction:
                            if (obj is App.SCControls.SCStatusBar)
                            {
                                ((SharedLibrary.Code.Properties.ControlPropertiesStatusbar)obj.Properties).LeftToRight = ((SharedLibrary.Code.Properties.ControlPropertiesStatusbar)newProperties).LeftToRight;
                                // Properties that change how a control is drawn set
                                // ForceImageRegeneration, so the control's image is rebuilt on
                                // repaint.
                                obj.ForceImageRegeneration = true;
                            }
                            break;
                        #endregion

                        #region Media
                        case ControlPropertiesUI.PropertyType.EnableBlending:
                            if (obj is App.SCControls.SCMedia)
                                ((App.SCControls.SCMedia)obj).EnableD3D = ((SharedLibrary.Code.Properties.ControlPropertiesMedia)newProperties).EnableD3D;
                            break;
                        #endregion

                        #region WebBrowser
                        case ControlPropertiesUI.PropertyType.EnableScrollbars:
                            if (obj is App.SCControls.SCWebBrowser)
                            {
                                ((SharedLibrary.Code.Properties.ControlPropertiesWebbrowser)obj.Properties).ShowScrollbars = ((SharedLibrary.Code.Properties.ControlPropertiesWebbrowser)newProperties).ShowScrollbars;
                                obj.ForceImageRegeneration = true;
                            }
                            break;
                        #endregion

                        #region WebBrowser
                        case ControlPropertiesUI.PropertyType.WebAddress:
                            if (obj is App.SCControls.SCWebBrowser)
                            {
                                ((SharedLibrary.Code.Properties.ControlPropertiesWebbrowser)obj.Properties).Url = ((SharedLibrary.Code.Properties.ControlPropertiesWebbrowser)newProperties).Url;
                                obj.ForceImageRegeneration = true;
                            }
                            break;
                        #endregion

                        #region WebBrowser
                        case ControlPropertiesUI.PropertyType.ZoomFactor:
                            if (obj is App.SCControls.SCWebBrowser)
                            {
                                ((SharedLibrary.Code.Properties.ControlPropertiesWebbrowser)obj.Properties).ZoomFactorInPercent = ((SharedLibrary.Code.Properties.ControlPropertiesWebbrowser)newProperties).ZoomFactorInPercent;
                                obj.ForceImageRegeneration = true;
                            }
                            break;
                        #endregion

                        #region WebBrowser
                        case ControlPropertiesUI.PropertyType.IsFirefoxBrowser:
                            if (obj is App.SCControls.SCWebBrowser)
                            {
                                ((SharedLibrary.Code.Properties.ControlPropertiesWebbrowser)obj.Properties).IsFirefoxBrowser = ((SharedLibrary.Code.Properties.ControlPropertiesWebbrowser)newProperties).IsFirefoxBrowser;
                                obj.ForceImageRegeneration = true;
                            }
                            break;
                        #endregion

                        #region Media
                        case ControlPropertiesUI.PropertyType.HoldTime:
                            if (obj is App.SCControls.SCMedia)
                                ((App.SCControls.SCMedia)obj).ImageDuration = ((SharedLibrary.Code.Properties.ControlPropertiesMedia)newProperties).ImageDuration;
                            break;
                        #endregion

                        case ControlPropertiesUI.PropertyType.ImageSize:
                            if (obj is App.SCControls.SCButton)
                                obj.Properties.OverlayPercent = ((SharedLibrary.Code.Properties.ControlPropertiesButton)newProperties).OverlayPercent;
                            // The regeneration flag is set for every selected control here, while
                            // the overlay size changes only for buttons.
                            obj.ForceImageRegeneration = true;
                            break;
                        case ControlPropertiesUI.PropertyType.InitialValue:
                            if ((obj is App.SCControls.SCFader))
                            {
                                // For faders and status bars, the editor's Value becomes the
                                // initial value, and the current value is reset from it.
                                obj.InitialValue = ((SharedLibrary.Code.Properties.ControlPropertiesFader)newProperties).Value;
                                // Value is parsed from the text form of InitialValue. For example,
                                // 42 becomes "42" and then 42. Text that is not an integer throws,
                                // and the catch stops the loop for the remaining selected
                                // controls.
                                obj.Value = Int32.Parse(obj.InitialValue.ToString());
                            }
                            else if ((obj is App.SCControls.SCStatusBar))
                            {
                                obj.InitialValue = ((SharedLibrary.Code.Properties.ControlPropertiesStatusbar)newProperties).Value;
                                obj.Value = Int32.Parse(obj.InitialValue.ToString());
                            }
                            break;
                        case ControlPropertiesUI.PropertyType.KeepAspectRatio:
                            if (obj is App.SCControls.SCMedia)
                            {
                                ((SharedLibrary.Code.Properties.ControlPropertiesMedia)obj.Properties).KeepAspectRatio = ((SharedLibrary.Code.Properties.ControlPropertiesMedia)newProperties).KeepAspectRatio;
                                obj.ForceImageRegeneration = true;
                            }
                            break;
                        case ControlPropertiesUI.PropertyType.Keys:
                            if (obj is App.SCControls.SCKeyboard)
                            {
                                ((SharedLibrary.Code.Properties.ControlPropertiesKeyboard)obj.Properties).Keys = ((SharedLibrary.Code.Properties.ControlPropertiesKeyboard)newProperties).Keys;
                                obj.ForceImageRegeneration = true;
                            }
                            break;
                        case ControlPropertiesUI.PropertyType.Maximum:
                            // Charts keep their maximum as ValueYMax. Every other control uses
                            // MaxValue.
                            if (obj is App.SCControls.SCChart)
                                ((App.SCControls.SCChart)obj).ValueYMax = newProperties.MaxValue;
                            else
                                obj.MaxValue = newProperties.MaxValue;
                            break;
                        case ControlPropertiesUI.PropertyType.Minimum:
                            // Minimum follows the same split as maximum, with ValueYMin for
                            // charts.
                            if (obj is App.SCControls.SCChart)
                                ((App.SCControls.SCChart)obj).ValueYMin = newProperties.MinValue;
                            else
                                obj.MinValue = newProperties.MinValue;
                            break;
                        case ControlPropertiesUI.PropertyType.NumberOfRows:
                            // The row and column counts of a keyboard are set on the control
                            // itself, as ButtonCountVert and ButtonCountHoriz.
                            if (obj is App.SCControls.SCKeyboard)
                                ((App.SCControls.SCKeyboard)obj).ButtonCountVert = ((SharedLibrary.Code.Properties.ControlPropertiesKeyboard)newProperties).ButtonCountVert;
                            break;
                        case ControlPropertiesUI.PropertyType.NumberOfCols:
                            if (obj is App.SCControls.SCKeyboard)
                                ((App.SCControls.SCKeyboard)obj).ButtonCountHoriz = ((SharedLibrary.Code.Properties.ControlPropertiesKeyboard)newProperties).ButtonCountHoriz;
                            break;
                        case ControlPropertiesUI.PropertyType.Orientation:
                            // A fader takes the orientation through its control property. A status
                            // bar takes it through its properties object and also needs its image
                            // rebuilt.
                            if ((obj is App.SCControls.SCFader))
                                ((App.SCControls.SCFader)obj).Alignment = ((SharedLibrary.Code.Properties.ControlPropertiesFader)newProperties).Alignment;
                            else if ((obj is App.SCControls.SCStatusBar))
                            {
                                ((SharedLibrary.Code.Properties.ControlPropertiesStatusbar)obj.Properties).Alignment = ((SharedLibrary.Code.Properties.ControlPropertiesStatusbar)newProperties).Alignment;
                                obj.ForceImageRegeneration = true;
                            }
                            break;
                        case ControlPropertiesUI.PropertyType.OverlayImage:
                            // The overlay image is set on the button control itself, not on its
                            // properties object.
                            if (obj is App.SCControls.SCButton)
                                obj.OverlayImage = ((SharedLibrary.Code.Properties.ControlPropertiesButton)newProperties).OverlayImage;
                            break;
                        case ControlPropertiesUI.PropertyType.RepeatInterval:
                            if (obj is App.SCControls.SCButton)
                                ((SharedLibrary.Code.Properties.ControlPropertiesButton)obj.Properties).RepeatTimerInterval = ((SharedLibrary.Code.Properties.ControlPropertiesButton)newProperties).RepeatTimerInterval;
                            break;

                        #region Chart
                        case ControlPropertiesUI.PropertyType.Scaling:
                            if (obj is App.SCControls.SCChart)
                                ((App.SCControls.SCChart)obj).Scaling = ((SharedLibrary.Code.Properties.ControlPropertiesChart)newProperties).Scaling;
                            break;
                        #endregion

                        #region Textfield
                        case ControlPropertiesUI.PropertyType.ShowKeyboard:
                            if (obj is App.SCControls.SCTextfield)
                                ((SharedLibrary.Code.Properties.ControlPropertiesTextfield)obj.Properties).ShowOnScreenKeyboard = ((SharedLibrary.Code.Properties.ControlPropertiesTextfield)newProperties).ShowOnScreenKeyboard;
                            break;
                        #endregion

                        #region Textfield
                        case ControlPropertiesUI.PropertyType.AllowEnter:
                            if (obj is App.SCControls.SCTextfield)
                                ((SharedLibrary.Code.Properties.ControlPropertiesTextfield)obj.Properties).AllowEnterKey = ((SharedLibrary.Code.Properties.ControlPropertiesTextfield)newProperties).AllowEnterKey;
                            break;
                        #endregion

                        #region Button
                        case ControlPropertiesUI.PropertyType.ShowMessage:
                            if (obj is App.SCControls.SCButton)
                                ((SharedLibrary.Code.Properties.ControlPropertiesButton)obj.Properties).ShowPleaseStandByMessage = ((SharedLibrary.Code.Properties.ControlPropertiesButton)newProperties).ShowPleaseStandByMessage;
                            break;
                        #endregion

                        #region Media
                        case ControlPropertiesUI.PropertyType.StartImage:
                            if (obj is App.SCControls.SCMedia)
                                ((App.SCControls.SCMedia)obj).Image = ((SharedLibrary.Code.Properties.ControlPropertiesMedia)newProperties).Image;
                            break;
                        #endregion

                        #region Indicator
                        case ControlPropertiesUI.PropertyType.Status:
                            if (obj is App.SCControls.SCIndicator)
                                ((App.SCControls.SCIndicator)obj).StateIsOn = ((SharedLibrary.Code.Properties.ControlPropertiesIndicator)newProperties).StateIsOn;
                            break;
                        #endregion

                        #region Indicator
                        case ControlPropertiesUI.PropertyType.CommandsLinkMode:
                            if (obj is App.SCControls.SCIndicator)
                                ((App.SCControls.SCIndicator)obj).CommandsLinkMode = ((SharedLibrary.Code.Properties.ControlPropertiesIndicator)newProperties).CommandsLinkMode;
                            break;
                        #endregion

                        case ControlPropertiesUI.PropertyType.Text:
                            // Text applies to every control type, and the image is always rebuilt
                            // because the drawn text changes.
                            obj.Properties.Text = newProperties.Text;
                            obj.ForceImageRegeneration = true;
                            break;

                        #region Textfield
                        case ControlPropertiesUI.PropertyType.TickerMode:
                            if (obj is App.SCControls.SCTextfield)
                                ((SharedLibrary.Code.Properties.ControlPropertiesTextfield)obj.Properties).TickerMode = ((SharedLibrary.Code.Properties.ControlPropertiesTextfield)newProperties).TickerMode;
                            break;
                        #endregion

                        #region Textfield
                        case ControlPropertiesUI.PropertyType.TickerSpeed:
                            if (obj is App.SCControls.SCTextfield)
                                ((SharedLibrary.Code.Properties.ControlPropertiesTextfield)obj.Properties).TickerSpeed = ((SharedLibrary.Code.Properties.ControlPropertiesTextfield)newProperties).TickerSpeed;
                            break;
                        #endregion

                        #region Button
                        case ControlPropertiesUI.PropertyType.Toggle:
                            if (obj is App.SCControls.SCButton)
                                ((SharedLibrary.Code.Properties.ControlPropertiesButton)obj.Properties).ButtonMode = ((SharedLibrary.Code.Properties.ControlPropertiesButton)newProperties).ButtonMode;
                            break;
                        #endregion

                        #region Chart
                        case ControlPropertiesUI.PropertyType.UnitX:
                            if (obj is App.SCControls.SCChart)
                                ((SharedLibrary.Code.Properties.ControlPropertiesChart)obj.Properties).UnitX = ((SharedLibrary.Code.Properties.ControlPropertiesChart)newProperties).UnitX;
                            // The chart's X unit changes only for charts, but image regeneration
                            // is flagged for every selected control.
                            obj.ForceImageRegeneration = true;
                            break;
                        #endregion

                        #region Chart
                        case ControlPropertiesUI.PropertyType.UnitY:
                            if (obj is App.SCControls.SCChart)
                                ((SharedLibrary.Code.Properties.ControlPropertiesChart)obj.Properties).UnitY = ((SharedLibrary.Code.Properties.ControlPropertiesChart)newProperties).UnitY;
                            // The same applies to the Y unit: regeneration is flagged for any
                            // selected control.
                            obj.ForceImageRegeneration = true;
                            break;
                        #endregion

                        case ControlPropertiesUI.PropertyType.UpdateInterval:
                            // The update interval applies to every control type.
                            obj.Properties.UpdateInterval = newProperties.UpdateInterval;
                            break;

                        #region Chart
                        case ControlPropertiesUI.PropertyType.Variablename:
                            if (obj is App.SCControls.SCChart)
                                ((App.SCControls.SCChart)obj).LoggedValueString = ((SharedLibrary.Code.Properties.ControlPropertiesChart)newProperties).LoggedValueString;
                            break;
                        #endregion

                    }

                    // transfer properties from Design bed to page properties
                    if (controlIndexSelected != -1)
                        Program.CurrentProject.Pages[pageIndex].Controls[controlIndexSelected] = obj.Properties;

                    // Repainting happens after the write-back, so the control is drawn with the
                    // properties now stored in the page.
                    obj.Invalidate();
                }
            }
            catch { }
        }

        /// <summary>
        /// Applies the edited page template to the focused page and to every page whose template
        /// has the same name, unless that name is NO_TEMPLATE. A clone of each page's previous
        /// template, keyed by page index, goes into one undo step. Editing the default template
        /// also replaces the project's default page template, and the page thumbnails are redrawn.
        /// </summary>
        private void SCPage_TemplateChanged()
        {
            try
            {
                Dictionary<Int32, SharedLibrary.Code.Templates.PageTemplate> oldTemplatesForUndo = new Dictionary<int, SharedLibrary.Code.Templates.PageTemplate>();
                // The new template comes from the page design control, so that control must be a
                // DesignPropertiesPage.
                SharedLibrary.Code.Templates.PageTemplate newTemplate = ((TCControls.DesignPropertiesPage)this.designControl).Template;
                // The active page's template is snapshotted before the focused page is reassigned,
                // so the undo step holds its state from before the edit.
                oldTemplatesForUndo.Add(Program.CurrentProject.ActivePageIndex, (SharedLibrary.Code.Templates.PageTemplate)Program.CurrentProject.ActivePage.Template.Clone());

                ((App.SCControls.SCPage)Program.CurrentProject.FocusedItem).Template = newTemplate;

                // The loop adds a snapshot for each other page. The ContainsKey check keeps the
                // active page's earlier snapshot instead of adding a duplicate key.
                for (int i = 0; i < Program.CurrentProject.Pages.Count; i++)
                {
                    SharedLibrary.Code.Properties.PageProperties o = Program.CurrentProject.Pages[i];

                    if (!oldTemplatesForUndo.ContainsKey(i))
                        oldTemplatesForUndo.Add(i, (SharedLibrary.Code.Templates.PageTemplate)o.Template.Clone());

                    // Pages are matched by template name. If pages 0 and 2 use "Blue" and the
                    // edited template is named "Blue", both receive the same newTemplate object.
                    // Pages in no-template mode keep their own copies.
                    if ((o.Template.Name == newTemplate.Name) && (newTemplate.Name != SharedLibrary.Components.RM.GetString("NO_TEMPLATE")))
                        o.Template = newTemplate;
                }

                // The undo step is added after the loop, so its dictionary holds snapshots for all
                // pages.
                Program.UndoBuffer.AddStep(new AppCode.TCUndoBuffer.TCUndoStep(AppCode.TCUndoBuffer.TCUndoStep.UndoStepType.PageTemplateChanged, new List<object> { oldTemplatesForUndo }));

                // When the default template is edited, Design.TemplatePage is replaced, so later
                // default selections in the template combo box assign the edited template.
                if (newTemplate.Name == SharedLibrary.Components.RM.GetString("DEFAULT_TEMPLATE"))
                    Program.CurrentProject.Design.TemplatePage = newTemplate;

                // Page thumbnails are redrawn because the loop may have changed the template of
                // any page.
                this.pageSelector.UpdateAllPageImages();
            }
            catch { }
        }
    }
}
