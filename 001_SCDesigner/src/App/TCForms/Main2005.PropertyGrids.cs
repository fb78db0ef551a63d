/*
 * Keeps the property-editing panels of the main form in step with whatever the current project has
 * in focus. UpdatePropertyGrids reads the focused item and the active page's selection, and builds
 * a template editor (designControl) and a property editor (propertyControl) from cloned data. It
 * docks them into panelTemplateProperties and panelProperties and subscribes their change events.
 * With several objects selected it also works out, property by property, whether all of them share
 * a value, and passes those flags to the property editor. FillTemplatesCombo and the template
 * radio buttons and checkbox run against the same comboTemplates list and panels, so
 * FillTemplatesCombo must run before a template name is looked up in the combo.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;


using SharedLibrary.Code;

using SCDesigner.App.SCControls;
using SCDesigner.App.TCControls;
using SCDesigner.App.TCControls.PropertiesUI;

namespace SCDesigner.App.TCForms
{
    public partial class Main2005 : Form
    {
        /// <summary>
        /// Rebuilds or refreshes the editors for the focused item. With itemChanged true the old
        /// editors are disposed and fresh ones are created, wired and docked. With it false the
        /// existing editors are kept and handed fresh clones of the item's template and properties.
        /// The multi-selection property editor is the exception and is rebuilt on every call. The
        /// method reads the shared designControl and propertyControl fields and writes them back,
        /// so other members see whatever this call leaves in them.
        /// </summary>
        private void UpdatePropertyGrids(Boolean itemChanged)
        {
            // Any exception thrown anywhere below is swallowed, so a failure partway leaves the
            // panels in whatever state they had reached.
            try
            {
                // With no open project or nothing focused the method does nothing, and the current
                // editors stay as they are.
                if (Program.CurrentProject != null && Program.CurrentProject.FocusedItem != null)
                {
                    // Only a change of focused item tears down the old editors; a plain refresh
                    // keeps them so their controls are not recreated.
                    if (itemChanged)
                    {
                        try
                        {
                            // Disposing inside its own try/catch means an exception from Dispose
                            // cannot stop the panels from being cleared below.
                            if (designControl != null) designControl.Dispose();
                            if (propertyControl != null) propertyControl.Dispose();

                            // Both fields are set to null so that later null checks, such as the
                            // one that enables panelTemplateUsage, see that no editor exists yet.
                            designControl = propertyControl = null;
                        }
                        catch { }

                        // Removes the disposed editors from both host panels before new ones are
                        // added at the end of the method.
                        panelTemplateProperties.Controls.Clear();
                        panelProperties.Controls.Clear();
                    }

                    // Every branch below tests this object's runtime type: a page, a single
                    // control, or one of several selected controls.
                    object focusedItem = Program.CurrentProject.FocusedItem;

                    // A page always gets both editors and has both property and design panels
                    // enabled.
                    if (focusedItem is SCPage)
                    {
                        panelProperties.Enabled = panelObjectDesign.Enabled = true;

                        // On a new focus the editors are built from clones and subscribed to the
                        // page handlers; otherwise only their Template and Properties are replaced
                        // with fresh clones of the focused page's data.
                        if (itemChanged)
                        {
                            // The page template editor starts from a clone of the active page's
                            // template, and its TemplateChangedEvent goes to
                            // SCPage_TemplateChanged.
                            designControl = new DesignPropertiesPage((SharedLibrary.Code.Templates.PageTemplate)Program.CurrentProject.ActivePage.Template.Clone());
                            ((DesignPropertiesPage)designControl).TemplateChangedEvent += new DesignPropertiesPage.TemplateChanged(SCPage_TemplateChanged);

                            // The page property editor receives a clone of the focused page's
                            // Properties, and edits raise PropertiesChangedEvent to
                            // SCPage_PropertyChanged.
                            propertyControl = new PagePropertiesUI((SharedLibrary.Code.Properties.PageProperties)((SCPage)focusedItem).Properties.Clone());
                            ((PagePropertiesUI)propertyControl).PropertiesChangedEvent += new PagePropertiesUI.PropertiesChanged(SCPage_PropertyChanged);
                        }
                        else
                        {
                            ((DesignPropertiesPage)designControl).Template = (SharedLibrary.Code.Templates.PageTemplate)((SCPage)focusedItem).Template.Clone();
                            ((PagePropertiesUI)propertyControl).Properties = (SharedLibrary.Code.Properties.PageProperties)((SCPage)focusedItem).Properties.Clone();
                        }
                    }
                    else if (focusedItem is SCObject)
                    {
                        // Control objects always get the property panel; the design panel depends
                        // on whether one or several objects are selected.
                        panelProperties.Enabled = true;

                        // Two or more selected objects on the active page count as a multi-value
                        // edit; zero or one falls through to the single-object branch.
                        bool isMultivalue = Program.CurrentProject.ActivePage.SelectedObjects.Count > 1;

                        if (isMultivalue)
                        {
                            // Set when any selected object has a runtime type different from the
                            // focused item, which restricts editing to the properties common to
                            // all controls.
                            bool isDifferentType = false;

                            // A template cannot be edited or chosen for several objects at once,
                            // so both template panels are disabled.
                            panelObjectDesign.Enabled = panelTemplateUsage.Enabled = false;

                            foreach (SCObject so in Program.CurrentProject.ActivePage.SelectedObjects)
                            {
                                // The test compares exact runtime types, so a subclass of the
                                // focused item's class would also count as a different type.
                                if (so.GetType().Equals(focusedItem.GetType()) == false)
                                {
                                    isDifferentType = true;
                                    break;
                                }
                            }

                            bool prop_Enabled_isSame = true;                //Object submitted isn't the same. true if it is the same.
                            bool prop_LockPosSize_isSame = true;
                            bool prop_SizeWidth_isSame = true;
                            bool prop_SizeHeight_isSame = true;
                            bool prop_Position_isSame1 = true;
                            bool prop_Position_isSame2 = true;
                            bool prop_VisibilyCondition_isSame = true;

                            bool prop_Enabled_Val = true;                   //Object submitted value from the control.
                            bool prop_LockPosSize_Val = false;
                            int prop_SizeWidth_Val = 0;
                            int prop_SizeHeight_Val = 0;
                            int prop_Position_Val1 = 0;
                            int prop_Position_Val2 = 0;
                            string prop_VisibilityCondition_Val = "";

                            // The first selected object supplies the reference values. Each later
                            // object only clears flags whose value differs from that first one, so
                            // a flag stays true exactly when every object matches the first.
                            bool isFirstItem = true;
                            foreach (SCObject so in Program.CurrentProject.ActivePage.SelectedObjects)
                            {
                                SharedLibrary.Code.Properties.ControlProperties CP = so.Properties;

                                if (isFirstItem)
                                {
                                    isFirstItem = false;
                                    prop_Enabled_Val = CP.Enabled;
                                    prop_LockPosSize_Val = CP.LockPositionAndSize;
                                    prop_SizeWidth_Val = CP.RealSize.Width;
                                    prop_SizeHeight_Val = CP.RealSize.Height;
                                    prop_Position_Val1 = CP.RealLocation.X;
                                    prop_Position_Val2 = CP.RealLocation.Y;
                                    // The visibility condition is compared as one joined string.
                                    // For example, Value1 "a", operator text "op" and Value2 "b"
                                    // give "a_op_b", so a change in any of the three parts counts
                                    // as a difference.
                                    prop_VisibilityCondition_Val = CP.VisibilityConditionValue1 + "_" + CP.VisibilityConditionOperator + "_" + CP.VisibilityConditionValue2;
                                }
                                else
                                {
                                    #region Check Properties
                                    if (CP.Enabled != prop_Enabled_Val) prop_Enabled_isSame = false;
                                    if (CP.LockPositionAndSize != prop_LockPosSize_Val) prop_LockPosSize_isSame = false;

                                    // A label's width and height are never compared, so labels
                                    // after the first cannot clear the size flags. The first
                                    // object's size is still taken as the reference, even when it
                                    // is a label.
                                    if (!(CP is SharedLibrary.Code.Properties.ControlPropertiesLabel))
                                    {
                                        if (CP.RealSize.Width != prop_SizeWidth_Val) prop_SizeWidth_isSame = false;
                                        if (CP.RealSize.Height != prop_SizeHeight_Val) prop_SizeHeight_isSame = false;
                                    }

                                    if (CP.RealLocation.X != prop_Position_Val1) prop_Position_isSame1 = false;
                                    if (CP.RealLocation.Y != prop_Position_Val2) prop_Position_isSame2 = false;

                                    string prop_val = CP.VisibilityConditionValue1 + "_" + CP.VisibilityConditionOperator + "_" + CP.VisibilityConditionValue2;
                                    if (prop_val != prop_VisibilityCondition_Val) prop_VisibilyCondition_isSame = false;
                                    #endregion
                                }
                            }

                            // The seven common flags are added in a fixed order: Enabled,
                            // LockPositionAndSize, width, height, X, Y, visibility. Type-specific
                            // flags are appended after them, so the list passed to each editor has
                            // the common block first.
                            List<bool> prop_isSame = new List<bool>();
                            prop_isSame.Add(prop_Enabled_isSame);
                            prop_isSame.Add(prop_LockPosSize_isSame);
                            prop_isSame.Add(prop_SizeWidth_isSame);
                            prop_isSame.Add(prop_SizeHeight_isSame);
                            prop_isSame.Add(prop_Position_isSame1);
                            prop_isSame.Add(prop_Position_isSame2);
                            prop_isSame.Add(prop_VisibilyCondition_isSame);

                            // On a refresh the multi-value property editor is thrown away and
                            // rebuilt, because the sameness flags are recomputed on every call.
                            // designControl is left untouched here.
                            if (!itemChanged)
                            {
                                if (propertyControl != null) propertyControl.Dispose();
                                propertyControl = null;
                                panelProperties.Controls.Clear();
                            }

                            // Mixed types get the generic ControlPropertiesUI, fed with the
                            // focused item's cloned properties and only the seven common flags.
                            if (isDifferentType)
                            {
                                propertyControl = new ControlPropertiesUI((SharedLibrary.Code.Properties.ControlProperties)((SCObject)focusedItem).Properties.Clone(), prop_isSame);
                            }
                            else
                            {
                                // An exception in the per-type code, such as a failed cast in a
                                // typed foreach, is swallowed. In that case propertyControl keeps
                                // its earlier value, which is null on both paths that reach here.
                                try
                                {
                                    // The same-type case picks an editor by the focused item's
                                    // ObjectType. Types with extra comparable properties append
                                    // their own flags first.
                                    switch (((SCObject)focusedItem).ObjectType)
                                    {
                                        case SharedLibrary.Code.Properties.ObjectType.Button:

                                            #region Get Properties from all Controls

                                            // Button-specific flags, each starting true and
                                            // cleared on the first mismatch against the first
                                            // selected button.
                                            bool btnProp_Text_isSame = true;
                                            bool btnProp_BtnMode_isSame = true;
                                            bool btnProp_ShowStandByMsg_isSame = true;
                                            bool btnProp_RepeatTimer_isSame = true;
                                            bool btnProp_OverlayImage_isSame = true;
                                            bool btnProp_OverlayPercent_isSame = true;

                                            string btnProp_Text_Val = "";
                                            SharedLibrary.Code.Properties.ButtonMode btnProp_BtnMode_Val = SharedLibrary.Code.Properties.ButtonMode.Push;
                                            bool btnProp_ShowStandByMsg_Val = false;
                                            int btnProp_RepeatTimer_Val = 0;
                                            System.Drawing.Image btnProp_OverlayImage_Val = null;
                                            // The overlay percent reference starts at 100, but the
                                            // first button always overwrites it before any
                                            // comparison runs.
                                            int btnProp_OverlayPercent_Val = 100;

                                            isFirstItem = true;
                                            // The foreach casts every selected object to SCButton.
                                            // All of them share the focused item's runtime type at
                                            // this point, so the cast only succeeds when that type
                                            // is SCButton.
                                            foreach (SCButton so in Program.CurrentProject.ActivePage.SelectedObjects)
                                            {
                                                SharedLibrary.Code.Properties.ControlPropertiesButton CP = (SharedLibrary.Code.Properties.ControlPropertiesButton)so.Properties;

                                                if (isFirstItem)
                                                {
                                                    isFirstItem = false;
                                                    btnProp_Text_Val = CP.Text;
                                                    btnProp_BtnMode_Val = CP.ButtonMode;
                                                    btnProp_ShowStandByMsg_Val = CP.ShowPleaseStandByMessage;
                                                    btnProp_RepeatTimer_Val = CP.RepeatTimerInterval;
                                                    btnProp_OverlayImage_Val = CP.OverlayImage;
                                                    btnProp_OverlayPercent_Val = CP.OverlayPercent;
                                                }
                                                else
                                                {
                                                    #region Check Properties
                                                    if (CP.Text != btnProp_Text_Val) btnProp_Text_isSame = false;
                                                    if (CP.ButtonMode != btnProp_BtnMode_Val) btnProp_BtnMode_isSame = false;
                                                    if (CP.ShowPleaseStandByMessage != btnProp_ShowStandByMsg_Val) btnProp_ShowStandByMsg_isSame = false;
                                                    if (CP.RepeatTimerInterval != btnProp_RepeatTimer_Val) btnProp_RepeatTimer_isSame = false;
                                                    // System.Drawing.Image does not overload != for
                                                    // value comparison, so this is a reference
                                                    // comparison: two separately loaded but identical
                                                    // images count as different.
                                                    if (CP.OverlayImage != btnProp_OverlayImage_Val) btnProp_OverlayImage_isSame = false;
                                                    if (CP.OverlayPercent != btnProp_OverlayPercent_Val) btnProp_OverlayPercent_isSame = false;
                                                    #endregion
                                                }
                                            }

                                            // Six button flags follow the seven common ones,
                                            // giving a list of 13 entries.
                                            prop_isSame.Add(btnProp_Text_isSame);
                                            prop_isSame.Add(btnProp_BtnMode_isSame);
                                            prop_isSame.Add(btnProp_ShowStandByMsg_isSame);
                                            prop_isSame.Add(btnProp_RepeatTimer_isSame);
                                            prop_isSame.Add(btnProp_OverlayImage_isSame);
                                            prop_isSame.Add(btnProp_OverlayPercent_isSame);
                                            #endregion

                                            // The button editor gets a clone of the focused
                                            // button's properties together with the combined flag
                                            // list.
                                            propertyControl = new ControlPropertiesButtonUI((SharedLibrary.Code.Properties.ControlPropertiesButton)((SCObject)focusedItem).Properties.Clone(), prop_isSame);
                                            break;

                                        // Charts compare no extra properties, so they get the
                                        // generic editor with only the seven common flags.
                                        case SharedLibrary.Code.Properties.ObjectType.Chart:

                                            propertyControl = new ControlPropertiesUI((SharedLibrary.Code.Properties.ControlProperties)((SCObject)focusedItem).Properties.Clone(), prop_isSame);

                                            break;

                                        case SharedLibrary.Code.Properties.ObjectType.DesignBed:

                                            propertyControl = new ControlPropertiesUI((SharedLibrary.Code.Properties.ControlProperties)((SCObject)focusedItem).Properties.Clone(), prop_isSame);

                                            break;

                                        case SharedLibrary.Code.Properties.ObjectType.Indicator:

                                            #region Get Properties from all Controls

                                            // Indicator-specific flags, tracked with the same
                                            // first-item-reference scheme as the other types.
                                            bool indiProp_UpdateInterval_isSame = true;
                                            bool indiProp_StateIsOn_isSame = true;
                                            bool indiProp_CommandsLinkMode_isSame = true;

                                            int indiProp_UpdateInterval_Val = 0;
                                            bool indiProp_StateIsOn_Val = false;
                                            SharedLibrary.Code.Properties.CommandsLinkMode indiProp_CommandsLinkMode_Val = SharedLibrary.Code.Properties.CommandsLinkMode.Mirror;

                                            isFirstItem = true;
                                            foreach (SCIndicator so in Program.CurrentProject.ActivePage.SelectedObjects)
                                            {
                                                SharedLibrary.Code.Properties.ControlPropertiesIndicator CP = (SharedLibrary.Code.Properties.ControlPropertiesIndicator)so.Properties;

                                                if (isFirstItem)
                                                {
                                                    isFirstItem = false;
                                                    indiProp_UpdateInterval_Val = CP.UpdateInterval;
                                                    indiProp_StateIsOn_Val = CP.StateIsOn;
                                                    indiProp_CommandsLinkMode_Val = CP.CommandsLinkMode;
                                                }
                                                else
                                                {
                                                    #region Check Properties
                                                    if (CP.UpdateInterval != indiProp_UpdateInterval_Val) indiProp_UpdateInterval_isSame = false;
                                                    if (CP.StateIsOn != indiProp_StateIsOn_Val) indiProp_StateIsOn_isSame = false;
                                                    if (CP.CommandsLinkMode != indiProp_CommandsLinkMode_Val) indiProp_CommandsLinkMode_isSame = false;
                                                    #endregion
                                                }
                                            }

                                            // Three indicator flags bring the list to 10 entries.
                                            prop_isSame.Add(indiProp_UpdateInterval_isSame);
                                            prop_isSame.Add(indiProp_StateIsOn_isSame);
                                            prop_isSame.Add(indiProp_CommandsLinkMode_isSame);
                                            #endregion

                                            propertyControl = new ControlPropertiesIndicatorUI((SharedLibrary.Code.Properties.ControlPropertiesIndicator)((SCObject)focusedItem).Properties.Clone(), prop_isSame);
                                            break;

                                        case SharedLibrary.Code.Properties.ObjectType.Keyboard:

                                            propertyControl = new ControlPropertiesUI((SharedLibrary.Code.Properties.ControlProperties)((SCObject)focusedItem).Properties.Clone(), prop_isSame);

                                            break;

                                        case SharedLibrary.Code.Properties.ObjectType.Label:

                                            #region Get Properties from all Controls

                                            // Labels compare only their text beyond the common
                                            // properties.
                                            bool lblProp_Text_isSame = true;
                                            string lblProp_Text_Val = "";

                                            isFirstItem = true;
                                            foreach (SCLabel so in Program.CurrentProject.ActivePage.SelectedObjects)
                                            {
                                                SharedLibrary.Code.Properties.ControlPropertiesLabel CP = (SharedLibrary.Code.Properties.ControlPropertiesLabel)so.Properties;

                                                if (isFirstItem)
                                                {
                                                    isFirstItem = false;
                                                    lblProp_Text_Val = CP.Text;
                                                }
                                                else
                                                {
                                                    #region Check Properties
                                                    if (CP.Text != lblProp_Text_Val) lblProp_Text_isSame = false;
                                                    #endregion
                                                }
                                            }

                                            // One label flag brings the list to 8 entries.
                                            prop_isSame.Add(lblProp_Text_isSame);
                                            #endregion

                                            propertyControl = new ControlPropertiesLabelUI((SharedLibrary.Code.Properties.ControlPropertiesLabel)((SCObject)focusedItem).Properties.Clone(), prop_isSame);

                                            break;

                                        case SharedLibrary.Code.Properties.ObjectType.Media:

                                            #region Get Properties from all Controls

                                            // Media-specific flags for the image and the
                                            // keep-aspect-ratio setting.
                                            bool prop_ImgFilename_isSame = true;
                                            bool prop_KeepAspR_isSame = true;
                                            System.Drawing.Image prop_ImgFilename_Val = null;
                                            bool prop_KeepAspR_Val = false;

                                            isFirstItem = true;
                                            foreach (SCMedia so in Program.CurrentProject.ActivePage.SelectedObjects)
                                            {
                                                SharedLibrary.Code.Properties.ControlPropertiesMedia CP = (SharedLibrary.Code.Properties.ControlPropertiesMedia)so.Properties;

                                                if (isFirstItem)
                                                {
                                                    isFirstItem = false;
                                                    prop_ImgFilename_Val = CP.Image;
                                                    prop_KeepAspR_Val = CP.KeepAspectRatio;
                                                }
                                                else
                                                {
                                                    #region Check Properties
                                                    // The image is compared by reference, as with button
                                                    // overlays, so only the same Image instance counts
                                                    // as equal.
                                                    if (CP.Image != prop_ImgFilename_Val) prop_ImgFilename_isSame = false;
                                                    if (CP.KeepAspectRatio != prop_KeepAspR_Val) prop_KeepAspR_isSame = false;
                                                    #endregion
                                                }
                                            }

                                            // Two media flags bring the list to 9 entries.
                                            prop_isSame.Add(prop_ImgFilename_isSame);
                                            prop_isSame.Add(prop_KeepAspR_isSame);
                                            #endregion

                                            propertyControl = new ControlPropertiesMediaUI((SharedLibrary.Code.Properties.ControlPropertiesMedia)((SCObject)focusedItem).Properties.Clone(), prop_isSame);

                                            break;

                                        case SharedLibrary.Code.Properties.ObjectType.StatusBar:

                                            propertyControl = new ControlPropertiesUI((SharedLibrary.Code.Properties.ControlProperties)((SCObject)focusedItem).Properties.Clone(), prop_isSame);

                                            break;

                                        case SharedLibrary.Code.Properties.ObjectType.Textfield:

                                            #region Get Properties from all Controls

                                            // Textfield-specific flags covering text, update
                                            // interval, on-screen keyboard, ticker mode and speed,
                                            // and the Enter key setting.
                                            bool tfProp_Text_isSame = true;
                                            bool tfProp_UpdateInterval_isSame = true;
                                            bool tfProp_ShowKeyboard_isSame = true;
                                            bool tfProp_TickerMode_isSame = true;
                                            bool tfProp_TickerSpeed_isSame = true;
                                            bool tfProp_AllowEnterKey_isSame = true;

                                            string tfProp_Text_Val = "";
                                            int tfProp_UpdateInterval_Val = 0;
                                            bool tfProp_ShowKeyboard_Val = false;
                                            SharedLibrary.Code.Properties.TickMode tfProp_TickerMode_Val = SharedLibrary.Code.Properties.TickMode.Default;
                                            int tfProp_TickerSpeed_Val = 0;
                                            bool tfProp_AllowEnterKey_Val = false;

                                            isFirstItem = true;
                                            foreach (SCTextfield so in Program.CurrentProject.ActivePage.SelectedObjects)
                                            {
                                                SharedLibrary.Code.Properties.ControlPropertiesTextfield CP = (SharedLibrary.Code.Properties.ControlPropertiesTextfield)so.Properties;

                                                if (isFirstItem)
                                                {
                                                    isFirstItem = false;
                                                    tfProp_Text_Val = CP.Text;
                                                    tfProp_UpdateInterval_Val = CP.UpdateInterval;
                                                    tfProp_ShowKeyboard_Val = CP.ShowOnScreenKeyboard;
                                                    tfProp_TickerMode_Val = CP.TickerMode;
                                                    tfProp_TickerSpeed_Val = CP.TickerSpeed;
                                                    tfProp_AllowEnterKey_Val = CP.AllowEnterKey;
                                                }
                                                else
                                                {
                                                    #region Check Properties
                                                    if (CP.Text != tfProp_Text_Val) tfProp_Text_isSame = false;
                                                    if (CP.UpdateInterval != tfProp_UpdateInterval_Val) tfProp_UpdateInterval_isSame = false;
                                                    if (CP.ShowOnScreenKeyboard != tfProp_ShowKeyboard_Val) tfProp_ShowKeyboard_isSame = false;
                                                    if (CP.TickerMode != tfProp_TickerMode_Val) tfProp_TickerMode_isSame = false;
                                                    if (CP.TickerSpeed != tfProp_TickerSpeed_Val) tfProp_TickerSpeed_isSame = false;
                                                    if (CP.AllowEnterKey != tfProp_AllowEnterKey_Val) tfProp_AllowEnterKey_isSame = false;
                                                    #endregion
                                                }
                                            }

                                            // Six textfield flags bring the list to 13 entries.
                                            prop_isSame.Add(tfProp_Text_isSame);
                                            prop_isSame.Add(tfProp_UpdateInterval_isSame);
                                            prop_isSame.Add(tfProp_ShowKeyboard_isSame);
                                            prop_isSame.Add(tfProp_TickerMode_isSame);
                                            prop_isSame.Add(tfProp_TickerSpeed_isSame);
                                            prop_isSame.Add(tfProp_AllowEnterKey_isSame);
                                            #endregion

                                            propertyControl = new ControlPropertiesTextfieldUI((SharedLibrary.Code.Properties.ControlPropertiesTextfield)((SCObject)focusedItem).Properties.Clone(), prop_isSame);

                                            break;

                                        // WebBrowser and any ObjectType not listed above get the
                                        // generic editor with the seven common flags.
                                        case SharedLibrary.Code.Properties.ObjectType.WebBrowser:
                                        default:
                                            propertyControl = new ControlPropertiesUI((SharedLibrary.Code.Properties.ControlProperties)((SCObject)focusedItem).Properties.Clone(), prop_isSame);
                                            break;
                                    }
                                }
                                catch {}

                            }

                            // On a new focus the handlers are only subscribed here; docking and
                            // adding to panelProperties happen in the shared block at the end of
                            // the method. designControl is null on this path, since it was cleared
                            // above and never recreated.
                            if (itemChanged)
                            {
                                if (designControl != null) ((DesignPropertiesBase)designControl).TemplateChangedEvent += new DesignPropertiesBase.TemplateChanged(SCObject_TemplateChanged);
                                if (propertyControl != null) ((ControlPropertiesUI)propertyControl).PropertiesChangedEvent += new ControlPropertiesUI.PropertiesChanged(SCObject_PropertiesChanged);
                            }
                            else if (propertyControl != null)
                            {
                                ((ControlPropertiesUI)propertyControl).PropertiesChangedEvent += new ControlPropertiesUI.PropertiesChanged(SCObject_PropertiesChanged);
                                // On a refresh the shared block at the end adds nothing, so the
                                // freshly rebuilt property editor must be subscribed, docked and
                                // added to the panel here.
                                propertyControl.Dock = DockStyle.Fill;
                                propertyControl.BackColor = Color.Transparent;
                                panelProperties.Controls.Add(propertyControl);
                            }
                        }
                        else
                        {
                            // With one object selected both panels are enabled, and the editors
                            // are matched to the object's runtime type.
                            panelProperties.Enabled = panelObjectDesign.Enabled = true;

                            if (itemChanged)
                            {
                                // The chain tests runtime types in turn. Each match pairs a
                                // template editor with a property editor, and each one receives a
                                // clone of the object's own template or properties.
                                if (((SCObject)focusedItem) is SCButton)
                                {
                                    designControl = new DesignPropertiesButton((SharedLibrary.Code.Templates.ControlTemplateButton)((SCButton)focusedItem).Template.Clone());
                                    propertyControl = new ControlPropertiesButtonUI((SharedLibrary.Code.Properties.ControlPropertiesButton)((SCButton)focusedItem).Properties.Clone());
                                }
                                else if (((SCObject)focusedItem) is SCChart)
                                {
                                    designControl = new DesignPropertiesChart((SharedLibrary.Code.Templates.ControlTemplateChart)((SCChart)focusedItem).Template.Clone());
                                    propertyControl = new ControlPropertiesChartUI((SharedLibrary.Code.Properties.ControlPropertiesChart)((SCChart)focusedItem).Properties.Clone());
                                }
                                else if (((SCObject)focusedItem) is SCDesignBed)
                                {
                                    // A design bed has no template editor, so panelTemplateUsage
                                    // will be disabled and only the generic property editor is
                                    // shown.
                                    designControl = null;
                                    propertyControl = new ControlPropertiesUI((SharedLibrary.Code.Properties.ControlProperties)((SCDesignBed)focusedItem).Properties.Clone());
                                }
                                else if (((SCObject)focusedItem) is SCFader)
                                {
                                    designControl = new DesignPropertiesFader((SharedLibrary.Code.Templates.ControlTemplateFader)((SCFader)focusedItem).Template.Clone());
                                    propertyControl = new ControlPropertiesFaderUI((SharedLibrary.Code.Properties.ControlPropertiesFader)((SCFader)focusedItem).Properties.Clone());
                                }
                                else if (((SCObject)focusedItem) is SCIndicator)
                                {
                                    designControl = new DesignPropertiesIndicator((SharedLibrary.Code.Templates.ControlTemplateIndicator)((SCIndicator)focusedItem).Template.Clone());
                                    propertyControl = new ControlPropertiesIndicatorUI((SharedLibrary.Code.Properties.ControlPropertiesIndicator)((SCIndicator)focusedItem).Properties.Clone());
                                }
                                else if (((SCObject)focusedItem) is SCKeyboard)
                                {
                                    designControl = new DesignPropertiesKeyboard((SharedLibrary.Code.Templates.ControlTemplateKeyboard)((SCKeyboard)focusedItem).Template.Clone());
                                    propertyControl = new ControlPropertiesKeyboardUI((SharedLibrary.Code.Properties.ControlPropertiesKeyboard)((SCKeyboard)focusedItem).Properties.Clone());
                                }
                                else if (((SCObject)focusedItem) is SCLabel)
                                {
                                    designControl = new DesignPropertiesLabel((SharedLibrary.Code.Templates.ControlTemplateLabel)((SCLabel)focusedItem).Template.Clone());
                                    propertyControl = new ControlPropertiesLabelUI((SharedLibrary.Code.Properties.ControlPropertiesLabel)((SCLabel)focusedItem).Properties.Clone());
                                }
                                else if (((SCObject)focusedItem) is SCMedia)
                                {
                                    designControl = new DesignPropertiesMediafield((SharedLibrary.Code.Templates.ControlTemplateMedia)((SCMedia)focusedItem).Template.Clone());
                                    propertyControl = new ControlPropertiesMediaUI((SharedLibrary.Code.Properties.ControlPropertiesMedia)((SCMedia)focusedItem).Properties.Clone());
                                }
                                else if (((SCObject)focusedItem) is SCStatusBar)
                                {
                                    designControl = new DesignPropertiesStatusbar((SharedLibrary.Code.Templates.ControlTemplateStatusbar)((SCStatusBar)focusedItem).Template.Clone());
                                    propertyControl = new ControlPropertiesStatusbarUI((SharedLibrary.Code.Properties.ControlPropertiesStatusbar)((SCStatusBar)focusedItem).Properties.Clone());
                                }
                                else if (((SCObject)focusedItem) is SCTextfield)
                                {
                                    designControl = new DesignPropertiesTextfield((SharedLibrary.Code.Templates.ControlTemplateTextfield)((SCTextfield)focusedItem).Template.Clone());
                                    propertyControl = new ControlPropertiesTextfieldUI((SharedLibrary.Code.Properties.ControlPropertiesTextfield)((SCTextfield)focusedItem).Properties.Clone());
                                }
                                else if (((SCObject)focusedItem) is SCWebBrowser)
                                {
                                    // A web browser likewise gets no template editor, only its own
                                    // property editor.
                                    designControl = null;
                                    propertyControl = new ControlPropertiesWebbrowserUI((SharedLibrary.Code.Properties.ControlPropertiesWebbrowser)((SCWebBrowser)focusedItem).Properties.Clone());
                                }
                                else
                                {
                                    // An object of any other type gets no editors at all, so both
                                    // panels stay empty.
                                    designControl = propertyControl = null;
                                }

                                // Template edits go to SCObject_TemplateChanged and property edits
                                // to SCObject_PropertiesChanged, but only for the editors that
                                // were actually created.
                                if (designControl != null) ((DesignPropertiesBase)designControl).TemplateChangedEvent += new DesignPropertiesBase.TemplateChanged(SCObject_TemplateChanged);
                                if (propertyControl != null) ((ControlPropertiesUI)propertyControl).PropertiesChangedEvent += new ControlPropertiesUI.PropertiesChanged(SCObject_PropertiesChanged);
                            }
                            else
                            {
                                // On a refresh the existing editors receive fresh clones, so they
                                // show the object's current template and properties without being
                                // rebuilt.
                                if (designControl != null)
                                    ((DesignPropertiesBase)designControl).Template = (SharedLibrary.Code.Templates.ControlTemplate)((SCObject)focusedItem).Template.Clone();

                                if (propertyControl != null)
                                    ((ControlPropertiesUI)propertyControl).Properties = (SharedLibrary.Code.Properties.ControlProperties)((SCObject)focusedItem).Properties.Clone();
                            }
                        }
                    }

                    // Choosing a template is only offered when there is a template editor. A
                    // multi-selection, a design bed or a web browser leaves it disabled.
                    panelTemplateUsage.Enabled = (designControl == null) == false;

                    {
                        if (designControl != null)
                        {
                            // The template combo and template panel are set up only on a new
                            // focus; a refresh keeps the user's current combo selection.
                            if (itemChanged)
                            {
                                //Fill combobox
                                FillTemplatesCombo();

                                bool hasTemplate = false;
                                if (focusedItem is SCPage)
                                {
                                    // Older template names "Standardtemplate" and "Default
                                    // template" are renamed in place on the item's own template to
                                    // the localized default-template name, so they match the first
                                    // combo entry.
                                    if (((SCPage)focusedItem).Template.Name == "Standardtemplate" || ((SCPage)focusedItem).Template.Name == "Default template") ((SCPage)focusedItem).Template.Name = SharedLibrary.Components.RM.GetString("DEFAULT_TEMPLATE");
                                    // The item counts as using a template when its template name
                                    // is not the localized no-template name and appears in the
                                    // freshly filled combo.
                                    hasTemplate = (((SCPage)focusedItem).Template.Name != SharedLibrary.Components.RM.GetString("NO_TEMPLATE") && comboTemplates.Items.Contains(((SCPage)focusedItem).Template.Name));
                                    if (hasTemplate)
                                    {
                                        comboTemplates.SelectedItem = ((SCPage)focusedItem).Template.Name;
                                        // If setting SelectedItem did not take, the first entry is
                                        // selected instead. FillTemplatesCombo always adds the
                                        // default-template name first.
                                        if (comboTemplates.SelectedItem == null) comboTemplates.SelectedItem = comboTemplates.Items[0];
                                    }
                                }
                                else if (focusedItem is SCObject)
                                {
                                    if (((SCObject)focusedItem).Template.Name == "Standardtemplate" || ((SCObject)focusedItem).Template.Name == "Default template") ((SCObject)focusedItem).Template.Name = SharedLibrary.Components.RM.GetString("DEFAULT_TEMPLATE");
                                    hasTemplate = (((SCObject)focusedItem).Template.Name != SharedLibrary.Components.RM.GetString("NO_TEMPLATE") && comboTemplates.Items.Contains(((SCObject)focusedItem).Template.Name));
                                    if (hasTemplate)
                                    {
                                        comboTemplates.SelectedItem = ((SCObject)focusedItem).Template.Name;
                                        // Same fallback as for pages: the default-template entry
                                        // is selected when the name could not be chosen.
                                        if (comboTemplates.SelectedItem == null) comboTemplates.SelectedItem = comboTemplates.Items[0];
                                    }
                                }

                                // The template editor is docked to fill its panel with a
                                // transparent background before it is added.
                                designControl.Dock = DockStyle.Fill;
                                designControl.BackColor = Color.Transparent;
                                panelTemplateProperties.Controls.Add(designControl);

                                // UseTemplate receives whether the item's template name was found,
                                // so the template-usage controls start in a state that matches the
                                // item.
                                UseTemplate(hasTemplate);
                            }
                        }

                        // On a new focus the property editor is docked and added here; on a
                        // refresh it either already sits in the panel or was re-added in the
                        // multi-selection branch.
                        if (propertyControl != null)
                        {
                            if (itemChanged)
                            {
                                propertyControl.Dock = DockStyle.Fill;
                                propertyControl.BackColor = Color.Transparent;
                                panelProperties.Controls.Add(propertyControl);
                            }
                        }
                    }
                }
            }
            catch {}
        }

        /// <summary>
        /// Rebuilds comboTemplates for the focused item. The localized default-template name always
        /// comes first, followed by the names of project templates whose runtime type matches the
        /// item's template type.
        /// </summary>
        private void FillTemplatesCombo()
        {
            comboTemplates.Items.Clear();

            // A page is offered only the default-template entry; no project templates are listed
            // for it.
            if (Program.CurrentProject.FocusedItem is SCPage)
            {
                comboTemplates.Items.Add(SharedLibrary.Components.RM.GetString("DEFAULT_TEMPLATE"));
                return;
            }
            else
            {
                comboTemplates.Items.Add(SharedLibrary.Components.RM.GetString("DEFAULT_TEMPLATE"));
                // Starts from the base ControlTemplate type. An object that matches none of the
                // checks below, such as a design bed, is therefore only offered templates whose
                // exact type is ControlTemplate.
                Type templateType = typeof(SharedLibrary.Code.Templates.ControlTemplate);
                SCObject sco = (SCObject)Program.CurrentProject.FocusedItem;

                // Each control type selects its own template class. A web browser returns right
                // away, leaving the default entry as the only choice.
                if (sco is SCButton) templateType = typeof(SharedLibrary.Code.Templates.ControlTemplateButton);
                else if (sco is SCChart) templateType = typeof(SharedLibrary.Code.Templates.ControlTemplateChart);
                else if (sco is SCFader) templateType = typeof(SharedLibrary.Code.Templates.ControlTemplateFader);
                else if (sco is SCIndicator) templateType = typeof(SharedLibrary.Code.Templates.ControlTemplateIndicator);
                else if (sco is SCKeyboard) templateType = typeof(SharedLibrary.Code.Templates.ControlTemplateKeyboard);
                else if (sco is SCLabel) templateType = typeof(SharedLibrary.Code.Templates.ControlTemplateLabel);
                else if (sco is SCMedia) templateType = typeof(SharedLibrary.Code.Templates.ControlTemplateMedia);
                else if (sco is SCStatusBar) templateType = typeof(SharedLibrary.Code.Templates.ControlTemplateStatusbar);
                else if (sco is SCTextfield) templateType = typeof(SharedLibrary.Code.Templates.ControlTemplateTextfield);
                else if (sco is SCWebBrowser) return; // no templateeditor

                // GetType() == templateType requires an exact match, so a template of a derived
                // class is not listed under its base type.
                foreach (SharedLibrary.Code.Templates.ControlTemplate ctp in Program.CurrentProject.Properties.Templates)
                {
                    if (ctp.GetType() == templateType) comboTemplates.Items.Add(ctp.Name);
                }
            }
        }

        /// <summary>
        /// Shows and enables the template properties panel together, exactly while the
        /// edit-template checkbox is checked.
        /// </summary>
        private void chkEditTemplate_CheckedChanged(object sender, EventArgs e)
        {
            panelTemplateProperties.Visible = panelTemplateProperties.Enabled = chkEditTemplate.Checked;
        }

        /// <summary>
        /// Switches the focused item's editing to the no-template state through UseTemplate(false).
        /// </summary>
        private void radioNoTemplate_Click(object sender, EventArgs e)
        {
            UseTemplate(false);
        }

        /// <summary>
        /// Switches to template use, then selects the first combo entry, the default-template name
        /// placed there by FillTemplatesCombo, if nothing is selected yet.
        /// </summary>
        private void radioUseTemplate_Click(object sender, EventArgs e)
        {
            UseTemplate(true);

            // Items[0] is only reached when no item is selected; this relies on the combo already
            // holding at least its default entry.
            if (comboTemplates.SelectedItem == null) 
                comboTemplates.SelectedItem = comboTemplates.Items[0];
        }
    }
}
