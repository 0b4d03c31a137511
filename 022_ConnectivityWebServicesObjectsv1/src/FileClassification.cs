/*
 * File classifications with explicit values from 0, so None is the default for an unset field.
 */
namespace Connectivity.Web.Services.Objects.v18
{
    public enum FileClassification
    {
		None = 0,
		DesignVisualization = 1,
		DesignDocument = 2,
		ConfigurationMember = 3,
		ConfigurationFactory = 4,
		ElectricalProject = 5,
		DesignSubstitute = 6,
    }
}
