/*
 * Supplies the Visual Basic keyword and type-name sets to ListKeyWordTokenFactory;
 * VBTextTokenGenerator builds it for VBStateFactory's states.
 */
using System;
using System.Collections.Generic;
using Com.Zensalix.SourceConverter.Core.State.Text;

namespace Com.Zensalix.SourceConverter.Core.Interpreter.VB
{
	/// <summary>
	/// Visual Basic keywords and type names, matched in any case.
	/// </summary>
	public class VBKeyWordTokenFactory : ListKeyWordTokenFactory
	{
		/// <summary>
		/// OrdinalIgnoreCase makes "dim", "DIM" and "Dim" all match. The literals True, False and
		/// Nothing and operator words such as AndAlso, Mod and Xor are keywords here, not
		/// operators.
		/// </summary>
		private static readonly HashSet<string> KeyWords = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
		{
			"AddHandler", "AddressOf", "Alias", "And", "AndAlso", "As", "ByRef", "ByVal", "Call", "Case",
			"Catch", "Class", "Const", "Continue", "Declare", "Default", "Delegate", "Dim", "Do", "Each",
			"Else", "ElseIf", "End", "Enum", "Erase", "Error", "Event", "Exit", "False", "Finally", "For",
			"Friend", "Function", "Get", "GetType", "Global", "GoTo", "Handles", "If", "Implements",
			"Imports", "In", "Inherits", "Interface", "Is", "IsNot", "Let", "Lib", "Like", "Loop", "Me",
			"Mod", "Module", "MustInherit", "MustOverride", "MyBase", "MyClass", "Namespace", "Narrowing",
			"New", "Next", "Not", "Nothing", "NotInheritable", "NotOverridable", "Of", "On", "Operator",
			"Option", "Optional", "Or", "OrElse", "Overloads", "Overridable", "Overrides", "ParamArray",
			"Partial", "Private", "Property", "Protected", "Public", "RaiseEvent", "ReadOnly", "ReDim",
			"RemoveHandler", "Resume", "Return", "Select", "Set", "Shadows", "Shared", "Static", "Step",
			"Stop", "Structure", "Sub", "SyncLock", "Then", "Throw", "To", "True", "Try", "TypeOf",
			"Until", "Using", "When", "While", "Widening", "With", "WithEvents", "WriteOnly", "Xor"
		};

		/// <summary>
		/// Both sets are private, static and shared by all instances. Object, String and Variant
		/// count as type words alongside the numeric types, so a lookup of "string" or "INTEGER"
		/// succeeds.
		/// </summary>
		private static readonly HashSet<string> TypeKeyWords = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
		{
			"Boolean", "Byte", "Char", "Date", "Decimal", "Double", "Integer", "Long", "Object", "SByte",
			"Short", "Single", "String", "UInteger", "ULong", "UShort", "Variant"
		};

		/// <summary>
		/// Takes no arguments, so the lists cannot be swapped per instance.
		/// </summary>
		public VBKeyWordTokenFactory() : base(KeyWords, TypeKeyWords)
		{
		}
	}
}
