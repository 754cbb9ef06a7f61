/*
 * Contract for panes that show and hide, with each call returning a float.
 */
using UnityEngine;

public interface IPane
{
    float Show();
    float Hide();
}
