/*
 * Names two color distribution modes with integer codes 0 and 1.
 */
namespace VALVOBEX.QuickReport
{
	public enum ColorDistribution 
	{
		linear  = 0,
		histogramEqualization = 1
	}
}
