/*
 * Resource loader stepped as an enumerator, exposing load progress and a disposal step.
 */
using System.Collections;

public interface IResLoader
{
    IEnumerator Load();

    void Dispose();

    float LoadingProgress
    {
        get;
    }
}
