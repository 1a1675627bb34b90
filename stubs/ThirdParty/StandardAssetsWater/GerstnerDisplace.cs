// Stand-in for Unity Standard Assets Water4's GerstnerDisplace (vertex wave displacement); only its presence matters here.
using UnityEngine;

public class GerstnerDisplace : MonoBehaviour
{
}
