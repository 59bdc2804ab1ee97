/*
 * Declares an interface with no members, implemented by LoadMenuRepository.
 */
namespace MELRERO.Save.ApplicationBusinessRules.GatewayInterface
{
    public interface ILoadMenuDataRepository
    {
    }
}
