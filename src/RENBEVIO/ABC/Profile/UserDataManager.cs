/*
 * Declares an empty component in the profile namespace with no members.
 */
using UnityEngine;

namespace RENBEVIO.ABC.Profile
{
    public class UserDataManager : MonoBehaviour
    {
    }
}
