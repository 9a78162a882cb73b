/*
 * Contract for objects that perform one parameterless registration step through Register.
 */
using UnityEngine;



public interface ILuaWrap
{
    void Register();
}
