// Stand-in for the kcp2k transport, which no registry serves here: only the port that AutoConnection sets.
using UnityEngine;

namespace kcp2k
{
    public class KcpTransport : MonoBehaviour
    {
        /// <summary>
        /// Starts at 0 here; kcp2k defaults to 7777.
        /// </summary>
        public ushort Port;
    }
}
