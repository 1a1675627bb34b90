/*
 * Empty component with no fields or methods, so attaching it adds no behavior of its own.
 */
using UnityEngine;

public class GetSocialButtonHandlerMenuMappingNameProvider : MonoBehaviour
{
}
