/*
 * Abstract base exposing a get-only CorrectAnswer flag.
 */
using UnityEngine;
using UnityEngine.Events;

public abstract class ProvideAnswerBase
{
    public bool CorrectAnswer { get; }
}
