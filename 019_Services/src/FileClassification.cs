/*
 * Classifications with implicit values 0 through 6, so reordering the members renumbers them.
 */
namespace Connectivity . Web . Services . Objects . v17
{
	public enum FileClassification
	{
		None ,
		DesignVisualization ,
		DesignDocument ,
		ConfigurationMember ,
		ConfigurationFactory ,
		ElectricalProject ,
		DesignSubstitute ,
	}
}
