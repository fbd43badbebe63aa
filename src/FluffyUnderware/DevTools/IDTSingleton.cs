/*
 * Singleton contract: when a second instance loads, MergeDoubleLoaded receives it as newInstance
 * to fold into the existing one.
 */
using UnityEngine;

namespace FluffyUnderware.DevTools
{
    public interface IDTSingleton
    {
        void MergeDoubleLoaded(IDTSingleton newInstance);
    }
}
