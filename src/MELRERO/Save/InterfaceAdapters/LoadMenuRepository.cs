/*
 * Empty MonoBehaviour that lets a scene object serve as ILoadMenuDataRepository.
 */
using MELRERO.Save.ApplicationBusinessRules.GatewayInterface;
using UnityEngine;

namespace MELRERO.Save.InterfaceAdapters
{
    public class LoadMenuRepository : MonoBehaviour, ILoadMenuDataRepository
    {
    }
}
