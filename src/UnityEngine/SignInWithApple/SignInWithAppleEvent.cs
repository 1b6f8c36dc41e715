/*
 * A concrete serializable UnityEvent that passes CallbackArgs to its listeners.
 */
using System;
using UnityEngine.Events;

namespace UnityEngine.SignInWithApple
{
    [Serializable]
    public class SignInWithAppleEvent : UnityEvent<CallbackArgs>
    { }
}
