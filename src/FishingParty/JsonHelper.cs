/*
 * Converts arrays to and from JSON for FishingParty data, and both directions go through the
 * private Wrapper, so text read here must hold its array under Items.
 */
using System;
using UnityEngine;

namespace FishingParty
{
    //JsonUtility不能直接读写数组,用{"Items":[...]}包一层
    public static class JsonHelper
    {
        public static T[] FromJson<T>(string json)
        {
            Wrapper<T> wrapper = JsonUtility.FromJson<Wrapper<T>>(json);
            return wrapper.Items;
        }

        public static string ToJson<T>(T[] array)
        {
            Wrapper<T> wrapper = new Wrapper<T>();
            wrapper.Items = array;
            return JsonUtility.ToJson(wrapper);
        }

        /// <summary>
        /// Serializable is needed for JsonUtility to write and read Items.
        /// </summary>
        [Serializable]
        private class Wrapper<T>
        {
            public T[] Items;
        }
    }
}
