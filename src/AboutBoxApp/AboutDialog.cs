#region Using directives

using System;
using System.IO;
using System.Drawing;
using System.Reflection;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
 
#endregion

namespace AboutBoxApp
{
    /// <summary>
    /// Dialog that shows the application's assembly information.
    /// </summary>
    internal partial class AboutDialog : Form
    {
        /// <summary>
        /// NoInlining keeps the JIT from inlining this method into its callers, so it always runs
        /// as its own frame. The same attribute is on every method here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AboutDialog()
        {
            // This is called before InitializeComponent and before every string lookup in this
            // constructor. Keep it first if the order of these steps changes.
            InitializeSharedState();
            // The Text values that the designer code assigns to the caption and the four fields
            // are only placeholders, because the lines below replace them.
            InitializeComponent();
            // The looked-up format string gets the title as argument {0}. For example, a format
            // such as "About {0}" with the title "Foo" would give "About Foo".
            this.Text = (String)FormatText(StringTable.ColumnNameLookup.zeRtRU3Y2L(6834), this.GetAssemblyTitle());
            this.labelProductName.Text = this.GetAssemblyProduct();
            this.labelVersion.Text = (String)FormatText(StringTable.ColumnNameLookup.zeRtRU3Y2L(6850), this.GetAssemblyVersion());
            this.labelCopyright.Text = this.GetAssemblyCopyright();
            this.labelCompanyName.Text = this.GetAssemblyCompany();
            // The title and version fill {0} and {1} of the looked-up format. GetAssemblyTitle
            // runs a second time here and reads the attributes again rather than reusing the
            // caption's value.
            this.textBoxDescription.Text = (String)FormatTextTriple(StringTable.ColumnNameLookup.zeRtRU3Y2L(6866), this.GetAssemblyTitle(), this.GetAssemblyVersion());
        }

        /// <summary>
        /// Returns the company text from the first AssemblyCompanyAttribute, or "" when the
        /// assembly has none.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public String GetAssemblyCompany()
        {
            // GetCustomAttributes returns an object[] typed as Object, so it is cast back before
            // its Length is read.
            object[] attributes = (object[])GetCustomAttributes(GetExecutingAssembly(),
                                                                GetTypeFromHandle(typeof(System.Reflection.AssemblyCompanyAttribute).TypeHandle),
                                                                false);
            if (attributes.Length == 0)
            {
                // An empty string rather than null, so the label assignment in the constructor
                // always gets a string.
                return "";
            }

            // Only element 0 is read; any further matching attributes are ignored.
            return (String)GetCompanyName((System.Reflection.AssemblyCompanyAttribute)attributes[0]);
        }

        /// <summary>
        /// Same lookup as GetAssemblyCompany, for AssemblyCopyrightAttribute; "" when absent.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public String GetAssemblyCopyright()
        {
            object[] attributes = (object[])GetCustomAttributes(GetExecutingAssembly(),
                                                                GetTypeFromHandle(typeof(System.Reflection.AssemblyCopyrightAttribute).TypeHandle),
                                                                false);
            if (attributes.Length == 0)
            {
                return "";
            }

            return (String)GetCopyrightText((System.Reflection.AssemblyCopyrightAttribute)attributes[0]);
        }

        /// <summary>
        /// Same lookup pattern, for AssemblyDescriptionAttribute. The constructor does not call
        /// this; the description box is filled from the title and version instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public String GetAssemblyDescription()
        {
            object[] attributes = (object[])GetCustomAttributes(GetExecutingAssembly(),
                                                                GetTypeFromHandle(typeof(System.Reflection.AssemblyDescriptionAttribute).TypeHandle),
                                                                false);
            if (attributes.Length == 0)
            {
                return "";
            }

            return (String)GetDescriptionText((System.Reflection.AssemblyDescriptionAttribute)attributes[0]);
        }

        /// <summary>
        /// Same lookup pattern, for AssemblyProductAttribute; "" when absent.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public String GetAssemblyProduct()
        {
            object[] attributes = (object[])GetCustomAttributes(GetExecutingAssembly(),
                                                                GetTypeFromHandle(typeof(System.Reflection.AssemblyProductAttribute).TypeHandle),
                                                                false);
            if (attributes.Length == 0)
            {
                return "";
            }

            return (String)GetProductName((System.Reflection.AssemblyProductAttribute)attributes[0]);
        }

        /// <summary>
        /// Unlike the other getters, this one never returns "" for a missing title: it falls back
        /// to the assembly's file name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public String GetAssemblyTitle()
        {
            object[] attributes = (object[])GetCustomAttributes(GetExecutingAssembly(),
                                                                GetTypeFromHandle(typeof(System.Reflection.AssemblyTitleAttribute).TypeHandle),
                                                                false);
            if (attributes.Length != 0)
            {
                System.Reflection.AssemblyTitleAttribute titleAttribute = (System.Reflection.AssemblyTitleAttribute)attributes[0];
                // String inequality here compares by value, so only a title that is exactly ""
                // falls through to the file-name fallback. A null Title is unequal to "" and would
                // itself be returned.
                if (IsNotEqual(GetTitleText(titleAttribute), ""))
                {
                    return (String)GetTitleText(titleAttribute);
                }
            }

            return (String)GetFileNameWithoutExtension(GetCodeBase(GetExecutingAssembly()));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public String GetAssemblyVersion()
        {
            // The version comes from the assembly name, not from any version attribute, so this
            // reads the assembly's identity version.
            return GetVersionNumber(GetAssemblyName(GetExecutingAssembly())).ToString();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InitializeSharedState()
        {
            Bootstrap.Bootstrapper.NLD8WrKzeTwCf();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Object FormatText(Object format, Object arg)
        {
            // String.Format throws FormatException if the looked-up format refers to an index
            // above {0}.
            return String.Format((String)format, arg);
        }

        /// <summary>
        /// Sets the Text of any Control; the cast throws InvalidCastException if the object is not
        /// a Control.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetText(Object control, Object text)
        {
            ((Control)control).Text =
                (String)text;
        }

        /// <summary>
        /// Two-argument form of FormatText; the format may use {0} and {1}.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Object FormatTextTriple(Object format, Object arg0,
                                                Object arg1)
        {
            return
                String.Format((String)format, arg0, arg1);
        }

        /// <summary>
        /// Each SuspendLayout call must be matched by a ResumeLayout, such as ResumeControlLayout
        /// below, before layout runs again.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SuspendControlLayout(Object control)
        {
            ((Control)control).SuspendLayout();
        }

        /// <summary>
        /// It has the same effect as SuspendControlLayout.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void BeginControlLayout(Object control)
        {
            ((Control)control).SuspendLayout();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetColumnCount(Object panel, int count)
        {
            ((TableLayoutPanel)panel).ColumnCount = count;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Object GetColumnStyles(Object panel)
        {
            // The returned collection is live, so styles added to it through AddColumnStyle change
            // the panel directly.
            return ((TableLayoutPanel)panel).ColumnStyles;
        }

        /// <summary>
        /// Returns the index the new style got in the collection. Styles are matched to columns by
        /// position, so the order of calls decides which column gets which width.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int AddColumnStyle(Object styles, Object style)
        {
            return
                ((TableLayoutColumnStyleCollection)styles).Add((System.Windows.Forms.ColumnStyle)
                                                                   style);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Object GetPanelControls(Object panel)
        {
            return ((TableLayoutPanel)panel).Controls;
        }

        /// <summary>
        /// Puts the control in the given cell of the TableLayoutPanel. Column comes before row, so
        /// (1, 4) is the second column, fifth row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddControlAt(Object controls, Object control,
                                          int column, int row)
        {
            ((TableLayoutControlCollection)controls).Add((System.Windows.Forms.Control)
                                                             control,
                                                         column, row);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDock(Object control, System.Windows.Forms.DockStyle dock)
        {
            ((Control)control).Dock = dock;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLocation(Object control, System.Drawing.Point location)
        {
            ((Control)control).Location = location;
        }

        /// <summary>
        /// It has the same effect as SetControlName further down.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetName(Object control, Object name)
        {
            ((Control)control).Name = (String)name;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRowCount(Object panel, int count)
        {
            ((TableLayoutPanel)panel).RowCount = count;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Object GetRowStyles(Object panel)
        {
            return ((TableLayoutPanel)panel).RowStyles;
        }

        /// <summary>
        /// Like AddColumnStyle, the order of calls maps styles to rows. For example, the designer's
        /// sixth call sets the 10 percent share of the last row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int AddRowStyle(Object styles, Object style)
        {
            return
                ((TableLayoutRowStyleCollection)styles).Add((System.Windows.Forms.RowStyle)
                                                                style);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSize(Object control, System.Drawing.Size size)
        {
            ((Control)control).Size = size;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTabIndex(Object control, int tabIndex)
        {
            ((Control)control).TabIndex = tabIndex;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetMargin(Object control, System.Windows.Forms.Padding margin)
        {
            ((Control)control).Margin = margin;
        }

        /// <summary>
        /// A zero in either dimension means no limit there. The designer's (0, 16) leaves the width
        /// free and caps the height at 16 pixels.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetMaximumSize(Object control, System.Drawing.Size size)
        {
            ((Control)control).MaximumSize = size;
        }

        /// <summary>
        /// The cast requires a Label; TextAlign is not defined on Control.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTextAlign(Object label, System.Drawing.ContentAlignment alignment)
        {
            ((Label)label).TextAlign = alignment;
        }

        /// <summary>
        /// The cast is to TextBoxBase, so this also accepts other text boxes derived from it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetMultiline(Object textBox, Boolean multiline)
        {
            ((TextBoxBase)textBox).Multiline =
                multiline;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetReadOnly(Object textBox, Boolean readOnly)
        {
            ((TextBoxBase)textBox).ReadOnly =
                readOnly;
        }

        /// <summary>
        /// ScrollBars is defined on TextBox itself, so this needs a TextBox, not just a
        /// TextBoxBase.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetScrollBars(Object textBox, System.Windows.Forms.ScrollBars scrollBars)
        {
            ((TextBox)textBox).ScrollBars = scrollBars;
        }

        /// <summary>
        /// With TabStop false the control is skipped when the user moves focus with the Tab key.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTabStop(Object control, Boolean tabStop)
        {
            ((Control)control).TabStop = tabStop;
        }

        /// <summary>
        /// Anchored to Bottom and Right, a control keeps its distance to those edges of its parent
        /// when the parent resizes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAnchor(Object control, System.Windows.Forms.AnchorStyles anchor)
        {
            ((Control)control).Anchor = anchor;
        }

        /// <summary>
        /// When this button is clicked in a dialog shown modally, the form's DialogResult is set to
        /// this value and the form closes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDialogResult(Object button, System.Windows.Forms.DialogResult result)
        {
            ((Button)button).
                DialogResult = result;
        }

        /// <summary>
        /// Pressing Enter on the form clicks this button; the cast requires an IButtonControl.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAcceptButton(Object form, Object button)
        {
            ((Form)form).AcceptButton =
                (System.Windows.Forms.IButtonControl)button;
        }

        /// <summary>
        /// These are the design-time font dimensions that Windows Forms scales from when
        /// AutoScaleMode is Font. For example, the designer's (6, 12) is compared against the
        /// current font's size.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAutoScaleDimensions(Object container, System.Drawing.SizeF dimensions)
        {
            ((ContainerControl)container).AutoScaleDimensions = dimensions;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAutoScaleMode(Object container, System.Windows.Forms.AutoScaleMode mode)
        {
            ((ContainerControl)container).AutoScaleMode = mode;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetClientSize(Object form, System.Drawing.Size size)
        {
            ((Form)form).ClientSize = size;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Object GetControls(Object control)
        {
            // Returns the control's child collection as Object, for use with AddControl.
            return ((Control)control).Controls;
        }

        /// <summary>
        /// Adds to the end of the child collection; unlike AddControlAt, this gives no table cell.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddControl(Object controls, Object control)
        {
            ((Control.ControlCollection)controls).Add((System.Windows.Forms.Control)
                                                          control);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormBorderStyle(Object form, System.Windows.Forms.FormBorderStyle borderStyle)
        {
            ((Form)form).FormBorderStyle = borderStyle;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetMaximizeBox(Object form, Boolean value)
        {
            ((Form)form).MaximizeBox = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetMinimizeBox(Object form, Boolean value)
        {
            ((Form)form).MinimizeBox = value;
        }

        /// <summary>
        /// It has the same effect as SetName above.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlName(Object control, Object name)
        {
            ((Control)control).Name = (String)name;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPadding(Object control, System.Windows.Forms.Padding padding)
        {
            ((Control)control).Padding = padding;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetShowIcon(Object form, Boolean value)
        {
            ((Form)form).ShowIcon = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetShowInTaskbar(Object form, Boolean value)
        {
            ((Form)form).ShowInTaskbar = value;
        }

        /// <summary>
        /// CenterParent applies when the form is shown with an owner, as with ShowDialog.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetStartPosition(Object form,
                                              System.Windows.Forms.FormStartPosition position)
        {
            ((Form)form).StartPosition = position;
        }

        /// <summary>
        /// Passing false resumes without an immediate layout pass, so the designer sequence calls
        /// PerformControlLayout next.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ResumeControlLayout(Object control, Boolean performLayout)
        {
            ((Control)control).ResumeLayout(performLayout);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void PerformControlLayout(Object control)
        {
            ((Control)control).PerformLayout();
        }

        /// <summary>
        /// It has the same effect as ResumeControlLayout.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ResumeFormLayout(Object control, Boolean performLayout)
        {
            ((Control)control).ResumeLayout(performLayout);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Object GetExecutingAssembly()
        {
            // This returns the assembly holding this code, which is not necessarily the entry
            // assembly of the process.
            return System.Reflection.Assembly.GetExecutingAssembly();
        }

        /// <summary>
        /// Turns the RuntimeTypeHandle taken from typeof(...).TypeHandle back into a Type for
        /// GetCustomAttributes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type GetTypeFromHandle(System.RuntimeTypeHandle handle)
        {
            return System.Type.GetTypeFromHandle(handle);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Object GetCustomAttributes(Object assembly, Type attributeType,
                                                   Boolean inherit)
        {
            // The result is an object[] of the requested attribute type, with zero length when the
            // attribute is absent; the GetAssembly* methods rely on that length check.
            return
                ((System.Reflection.Assembly)assembly).GetCustomAttributes(attributeType, inherit);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Object GetCompanyName(Object attribute)
        {
            return ((System.Reflection.AssemblyCompanyAttribute)attribute).
                Company;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Object GetCopyrightText(Object attribute)
        {
            return ((System.Reflection.AssemblyCopyrightAttribute)attribute
                     ).Copyright;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Object GetDescriptionText(Object attribute)
        {
            return ((System.Reflection.AssemblyDescriptionAttribute)attribute
                     ).Description;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Object GetProductName(Object attribute)
        {
            return ((System.Reflection.AssemblyProductAttribute)attribute)
                .Product;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Object GetTitleText(Object attribute)
        {
            return ((System.Reflection.AssemblyTitleAttribute)attribute
                     ).Title;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Boolean IsNotEqual(Object left, Object right)
        {
            // The operands are cast to string, so this compares string values, not references. A
            // non-string argument throws InvalidCastException.
            return
                (String)left != (String)right;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Object GetCodeBase(Object assembly)
        {
            // The result is a URI string, which GetFileNameWithoutExtension can still split at its
            // last slash.
            return ((System.Reflection.Assembly)assembly).CodeBase;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Object GetFileNameWithoutExtension(Object path)
        {
            return
                System.IO.Path.GetFileNameWithoutExtension((String)path);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Object GetAssemblyName(Object assembly)
        {
            // GetName returns the AssemblyName, which carries the Version read by
            // GetVersionNumber.
            return ((System.Reflection.Assembly)assembly).GetName();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Object GetVersionNumber(Object assemblyName)
        {
            // The version is returned as Object; GetAssemblyVersion calls ToString on it.
            return ((System.Reflection.AssemblyName)assemblyName
                     ).Version;
        }
    }
}
