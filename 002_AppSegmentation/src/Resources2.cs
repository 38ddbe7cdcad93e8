using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;
using System.Runtime.CompilerServices;

namespace App.Segmentation
{
	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
	[DebuggerNonUserCode]
	internal sealed class Resources2
	{
		private static ResourceManager resourceMan;

		private static CultureInfo resourceCulture;

		internal Resources2()
		{
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static ResourceManager ResourceManager
		{
			get
			{
				if (object.ReferenceEquals(Resources2.resourceMan, null))
				{
					ResourceManager manager = new ResourceManager(Messages.GetString(1683), typeof(Resources2).Assembly);
					Resources2.resourceMan = manager;
				}
				return Resources2.resourceMan;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static CultureInfo Culture
		{
			get
			{
				return Resources2.resourceCulture;
			}
			set
			{
				Resources2.resourceCulture = value;
			}
		}
	}
}
