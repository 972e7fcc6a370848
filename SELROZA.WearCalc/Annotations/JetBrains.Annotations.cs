/*
 * Declares marker attributes and flag enums that annotate code with hints about nullability,
 * purity, assertions, collection access and implicit use. None of these types has runtime
 * behaviour: constructors only copy their arguments into get-only properties with private setters.
 * Each AttributeUsage limits where its attribute may be placed, so applying one to another kind of
 * target is a compile error.
 */
using System;

// ReSharper disable once CheckNamespace
namespace SELROZA.WearCalc.Annotations
{
  /// <summary>
  /// Marks a value that may be null. It can be placed on methods, parameters, properties, delegates
  /// and fields.
  /// </summary>
  [AttributeUsage(
    AttributeTargets.Method | AttributeTargets.Parameter | AttributeTargets.Property |
    AttributeTargets.Delegate | AttributeTargets.Field)]
  public sealed class CanBeNullAttribute : Attribute { }

  /// <summary>
  /// Same targets as CanBeNull, but the mark applies to the items a value holds rather than to the
  /// value itself.
  /// </summary>
  [AttributeUsage(AttributeTargets.Method | 
                  AttributeTargets.Parameter | AttributeTargets.Property | 
                  AttributeTargets.Delegate | AttributeTargets.Field)]
  public sealed class ItemCanBeNullAttribute : Attribute { }

  [AttributeUsage(
    AttributeTargets.Method | AttributeTargets.Parameter | AttributeTargets.Property |
    AttributeTargets.Delegate | AttributeTargets.Field)]
  public sealed class NotNullAttribute : Attribute { }

  [AttributeUsage(AttributeTargets.Method | 
                  AttributeTargets.Parameter | AttributeTargets.Property | 
                  AttributeTargets.Delegate | AttributeTargets.Field)]
  public sealed class ItemNotNullAttribute : Attribute { }
  
  [AttributeUsage(AttributeTargets.Parameter)]
  public sealed class InstantHandleAttribute : Attribute { }

  [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property | 
                  AttributeTargets.Event | AttributeTargets.Field)]
  public sealed class PublicAPIAttribute : Attribute
  {
    public PublicAPIAttribute() { }

    /// <summary>
    /// The comment argument is accepted but not stored; no property exposes it.
    /// </summary>
    public PublicAPIAttribute([NotNull] string comment) { }
  }

  [AttributeUsage(AttributeTargets.Parameter)]
  public sealed class InvokerParameterNameAttribute : Attribute { }

  [AttributeUsage(AttributeTargets.Method | AttributeTargets.Parameter)]
  public sealed class NotifyPropertyChangedInvocatorAttribute : Attribute
  {
    public NotifyPropertyChangedInvocatorAttribute() { }
    /// <summary>
    /// Keeps the given name. The parameterless constructor leaves ParameterName null, which is why
    /// the property is marked CanBeNull.
    /// </summary>
    public NotifyPropertyChangedInvocatorAttribute([NotNull] string parameterName)
    {
      ParameterName = parameterName;
    }

    [CanBeNull] 
    public string ParameterName { get; private set; }
  }

  [AttributeUsage(AttributeTargets.Parameter)]
  public sealed class AssertionMethodAttribute : Attribute { }

  [AttributeUsage(AttributeTargets.Parameter)]
  public sealed class AssertionConditionAttribute : Attribute
  {
    /// <summary>
    /// Records which AssertionConditionType case applies to the marked parameter.
    /// </summary>
    public AssertionConditionAttribute(AssertionConditionType conditionType)
    {
      ConditionType = conditionType;
    }

    public AssertionConditionType ConditionType { get; private set; }
  }

  /// <summary>
  /// The values are fixed at 0 to 3. Enum arguments to attributes are stored in metadata as these
  /// numbers, so renumbering changes the meaning of existing usages.
  /// </summary>
  public enum AssertionConditionType
  {
    IS_TRUE = 0,
    IS_FALSE = 1,
    IS_NULL = 2,
    IS_NOT_NULL = 3
  }

  [AttributeUsage(AttributeTargets.Method)]
  public sealed class TerminatesProgramAttribute : Attribute { }

  [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property)]
  public sealed class PureAttribute : Attribute { }

  [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property | 
                  AttributeTargets.Field | AttributeTargets.Parameter)]
  public sealed class MustUseReturnValueAttribute : Attribute
  {
    public MustUseReturnValueAttribute() { }
    /// <summary>
    /// Justification stays null when the parameterless constructor is used.
    /// </summary>
    public MustUseReturnValueAttribute([NotNull] string justification)
    {
      Justification = justification;
    }

    [CanBeNull]
    public string Justification { get; private set; }
  }

  [AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Class | 
                  AttributeTargets.Constructor | AttributeTargets.Delegate | 
                  AttributeTargets.Enum | AttributeTargets.Event | 
                  AttributeTargets.Field | AttributeTargets.Interface | 
                  AttributeTargets.Method | AttributeTargets.Module | 
                  AttributeTargets.Property | AttributeTargets.Struct | 
                  AttributeTargets.Parameter)]
  public sealed class UsedImplicitlyAttribute : Attribute
  {
    /// <summary>
    /// UseKindFlags and TargetFlags stay 0 unless a constructor sets them. Neither enum names 0, so
    /// the parameterless form records neither Default value.
    /// </summary>
    public UsedImplicitlyAttribute()
    { }

    public UsedImplicitlyAttribute(ImplicitUseKindFlags useKindFlags)
    {
      UseKindFlags = useKindFlags;
    }

    public UsedImplicitlyAttribute(ImplicitUseTargetFlags targetFlags)
    {
      TargetFlags = targetFlags;
    }

    public UsedImplicitlyAttribute(ImplicitUseKindFlags useKindFlags, ImplicitUseTargetFlags targetFlags)
    {
      UseKindFlags = useKindFlags;
      TargetFlags = targetFlags;
    }

    public ImplicitUseKindFlags UseKindFlags { get; private set; }

    public ImplicitUseTargetFlags TargetFlags { get; private set; }
  }

  [Flags]
  public enum ImplicitUseTargetFlags
  {
    /// <summary>
    /// Default refers to Itself before Itself is declared, which C# allows for constant enum
    /// members. Both equal 1, and WithMembers is 1 | 2 = 3.
    /// </summary>
    Default = Itself,
    Itself = 1,
    Members = 2,
    WithMembers = Itself | Members
  }
  
  [Flags]
  public enum ImplicitUseKindFlags
  {
    /// <summary>
    /// Default is 1 | 2 | 4 = 7. InstantiatedNoFixedConstructorSignature (8) is left out of it.
    /// </summary>
    Default = Access | Assign | InstantiatedWithFixedConstructorSignature,
    // Access by the user of the class. For methods - calls.
    Access = 1,
    // Value is assigned
    Assign = 2,
    // Kept alive by constructor signature. The attribute is applicable to classes only.
    InstantiatedWithFixedConstructorSignature = 4,

    // Instantiated no matter how exactly. The attribute is applicable to classes only.
    InstantiatedNoFixedConstructorSignature = 8
  }

  [AttributeUsage(AttributeTargets.All)]
  public sealed class MeansImplicitUseAttribute : Attribute
  {
    public MeansImplicitUseAttribute()
    { }
  }

  [Flags]
  public enum CollectionAccessType
  {
    None = 0,
    Read = 0x1,
    ModifyExistingContent = 0x2,
    /// <summary>
    /// 0x6 | 0x2 is still 0x6, so UpdatedContent already contains the ModifyExistingContent bit. It
    /// does not include Read (0x1).
    /// </summary>
    UpdatedContent = 0x6 | ModifyExistingContent
  }

  [AttributeUsage(AttributeTargets.Method | AttributeTargets.Parameter | AttributeTargets.Property | AttributeTargets.Field)]
  public sealed class ItemsAreNullableAttribute : Attribute { }
}
