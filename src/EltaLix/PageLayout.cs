/*
 * Page layout choices. None is declared last, so its value is 2, not 0.
 */
namespace EltaLix
{
	public enum PageLayout
	{
		InteriorPage,
		ExteriorPage,
		None
	}
}
