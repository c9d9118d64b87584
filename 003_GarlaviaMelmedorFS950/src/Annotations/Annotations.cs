/*
 * Flag enums and an attribute that tooling reads to learn how members are used implicitly and
 * which method raises PropertyChanged.
 */
namespace Garlavia.Melmedor.FS950.Annotations
{
	using System;

	[Flags]
	public enum ImplicitUseKindFlags
	{
		/// <summary>
		/// Default combines the first three flags, 1 | 2 | 4 = 7.
		/// </summary>
		Default = Access | Assign | InstantiatedWithFixedConstructorSignature,

		Access = 1,

		Assign = 2,

		InstantiatedWithFixedConstructorSignature = 4,

		InstantiatedNoFixedConstructorSignature = 8
	}

	[Flags]
	public enum ImplicitUseTargetFlags
	{
		Default = Itself,

		Itself = 1,

		Members = 2,

		/// <summary>
		/// Itself | Members gives 3.
		/// </summary>
		WithMembers = Itself | Members
	}

	/// <summary>
	/// Marks the method that raises PropertyChanged, so tools know its argument names a property.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method)]
	public sealed class NotifyPropertyChangedInvocatorAttribute : Attribute
	{
		/// <summary>
		/// ParameterName stays null with this constructor.
		/// </summary>
		public NotifyPropertyChangedInvocatorAttribute() { }

		public NotifyPropertyChangedInvocatorAttribute(string parameterName)
		{
			ParameterName = parameterName;
		}

		public string ParameterName { get; private set; }
	}
}
