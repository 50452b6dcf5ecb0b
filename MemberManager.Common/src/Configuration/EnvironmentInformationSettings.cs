/*
 * Carries the environment's name and a flag marking it as production.
 */
namespace MemberManager.Common.Configuration;

public class EnvironmentInformationSettings
{
    public string EnvironmentName { get; set; }

    public bool IsProduction { get; set; }
}
