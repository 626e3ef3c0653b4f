using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

#nullable disable
namespace BriraTro.UI.Toolpath.BAxis
{
  [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
  [DebuggerNonUserCode]
  public class ToolpathLatheBAxisBasicMotionControlViewToolTips
  {
    private static ResourceManager resourceMan;
    private static CultureInfo resourceCulture;

    internal ToolpathLatheBAxisBasicMotionControlViewToolTips()
    {
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public static ResourceManager ResourceManager
    {
      get
      {
        if (object.ReferenceEquals(ToolpathLatheBAxisBasicMotionControlViewToolTips.resourceMan, null))
          ToolpathLatheBAxisBasicMotionControlViewToolTips.resourceMan = new ResourceManager("BriraTro.UI.Toolpath.BAxis.ToolpathLatheBAxisBasicMotionControlViewToolTips", typeof (ToolpathLatheBAxisBasicMotionControlViewToolTips).Assembly);
        return ToolpathLatheBAxisBasicMotionControlViewToolTips.resourceMan;
      }
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public static CultureInfo Culture
    {
      get => ToolpathLatheBAxisBasicMotionControlViewToolTips.resourceCulture;
      set => ToolpathLatheBAxisBasicMotionControlViewToolTips.resourceCulture = value;
    }

    public static string AutomaticRadioButton_ToolTip
    {
      get
      {
        return ToolpathLatheBAxisBasicMotionControlViewToolTips.ResourceManager.GetString(nameof (AutomaticRadioButton_ToolTip), ToolpathLatheBAxisBasicMotionControlViewToolTips.resourceCulture);
      }
    }

    public static string EditAxisControlVectorButton_ToolTip
    {
      get
      {
        return ToolpathLatheBAxisBasicMotionControlViewToolTips.ResourceManager.GetString(nameof (EditAxisControlVectorButton_ToolTip), ToolpathLatheBAxisBasicMotionControlViewToolTips.resourceCulture);
      }
    }

    public static string FanDistanceEvaluatorBox_ToolTip
    {
      get
      {
        return ToolpathLatheBAxisBasicMotionControlViewToolTips.ResourceManager.GetString(nameof (FanDistanceEvaluatorBox_ToolTip), ToolpathLatheBAxisBasicMotionControlViewToolTips.resourceCulture);
      }
    }

    public static string LeadingEdgeEvaluatorBox_ToolTip
    {
      get
      {
        return ToolpathLatheBAxisBasicMotionControlViewToolTips.ResourceManager.GetString(nameof (LeadingEdgeEvaluatorBox_ToolTip), ToolpathLatheBAxisBasicMotionControlViewToolTips.resourceCulture);
      }
    }

    public static string ManualRadioButton_ToolTip
    {
      get
      {
        return ToolpathLatheBAxisBasicMotionControlViewToolTips.ResourceManager.GetString(nameof (ManualRadioButton_ToolTip), ToolpathLatheBAxisBasicMotionControlViewToolTips.resourceCulture);
      }
    }

    public static string ManualResizableListBox_ToolTip
    {
      get
      {
        return ToolpathLatheBAxisBasicMotionControlViewToolTips.ResourceManager.GetString(nameof (ManualResizableListBox_ToolTip), ToolpathLatheBAxisBasicMotionControlViewToolTips.resourceCulture);
      }
    }

    public static string MaximumEvaluatorBox_ToolTip
    {
      get
      {
        return ToolpathLatheBAxisBasicMotionControlViewToolTips.ResourceManager.GetString(nameof (MaximumEvaluatorBox_ToolTip), ToolpathLatheBAxisBasicMotionControlViewToolTips.resourceCulture);
      }
    }

    public static string MinimumEvaluatorBox_ToolTip
    {
      get
      {
        return ToolpathLatheBAxisBasicMotionControlViewToolTips.ResourceManager.GetString(nameof (MinimumEvaluatorBox_ToolTip), ToolpathLatheBAxisBasicMotionControlViewToolTips.resourceCulture);
      }
    }

    public static string ModifiedRadioButton_ToolTip
    {
      get
      {
        return ToolpathLatheBAxisBasicMotionControlViewToolTips.ResourceManager.GetString(nameof (ModifiedRadioButton_ToolTip), ToolpathLatheBAxisBasicMotionControlViewToolTips.resourceCulture);
      }
    }

    public static string ModifySelectionButton_ToolTip
    {
      get
      {
        return ToolpathLatheBAxisBasicMotionControlViewToolTips.ResourceManager.GetString(nameof (ModifySelectionButton_ToolTip), ToolpathLatheBAxisBasicMotionControlViewToolTips.resourceCulture);
      }
    }

    public static string ReselectAllButton_ToolTip
    {
      get
      {
        return ToolpathLatheBAxisBasicMotionControlViewToolTips.ResourceManager.GetString(nameof (ReselectAllButton_ToolTip), ToolpathLatheBAxisBasicMotionControlViewToolTips.resourceCulture);
      }
    }

    public static string ToolAngleControlCheckBox_ToolTip
    {
      get
      {
        return ToolpathLatheBAxisBasicMotionControlViewToolTips.ResourceManager.GetString(nameof (ToolAngleControlCheckBox_ToolTip), ToolpathLatheBAxisBasicMotionControlViewToolTips.resourceCulture);
      }
    }

    public static string ToolOffsetAngleEvaluatorBox_ToolTip
    {
      get
      {
        return ToolpathLatheBAxisBasicMotionControlViewToolTips.ResourceManager.GetString(nameof (ToolOffsetAngleEvaluatorBox_ToolTip), ToolpathLatheBAxisBasicMotionControlViewToolTips.resourceCulture);
      }
    }

    public static string TrailingEdgeEvaluatorBox_ToolTip
    {
      get
      {
        return ToolpathLatheBAxisBasicMotionControlViewToolTips.ResourceManager.GetString(nameof (TrailingEdgeEvaluatorBox_ToolTip), ToolpathLatheBAxisBasicMotionControlViewToolTips.resourceCulture);
      }
    }
  }
}
