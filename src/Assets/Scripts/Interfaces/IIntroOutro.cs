/*
 * Contract for intro and outro steps that each return a float, plus Skip.
 */
using UnityEngine;

public interface IIntroOutro {

    float Intro();
    float Outro();
    void Skip();
}
