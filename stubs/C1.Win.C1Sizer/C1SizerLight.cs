// Stand-in for ComponentOne C1SizerLight (C1.Win.C1Sizer): the component that scales a form's fonts on resize;
// here only its switch.
using System.ComponentModel;

namespace C1.Win.C1Sizer
{
	public class C1SizerLight : Component
	{
		public bool Enabled { get; set; }
	}
}
