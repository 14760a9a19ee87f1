/*
 * Shows one child at a time and cycles through the children in order, wrapping from last to first,
 * every switchInterval seconds while isSwitchingEnabled is true. Turning the flag off holds the
 * current child without ending the loop.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ChildSwitcher : MonoBehaviour
{
    public float switchInterval = 1.0f;
    public bool isSwitchingEnabled = true;

    int currentIndex = 0;
    Transform[] children;

    void Start()
    {
        // The children are read only once here, so children added or removed later are not part of
        // the cycle.
        children = new Transform[transform.childCount];

        for (int i = 0; i < transform.childCount; i++)
        {
            children[i] = transform.GetChild(i);
            children[i].gameObject.SetActive(i == currentIndex);
        }

        StartCoroutine(SwitchChildCoroutine());
    }

    IEnumerator SwitchChildCoroutine()
    {
        yield return new WaitForSeconds(switchInterval);
        while (true)
        {
            if (isSwitchingEnabled)
            {
                children[currentIndex].gameObject.SetActive(false);

                currentIndex = (currentIndex + 1) % children.Length;
                children[currentIndex].gameObject.SetActive(true);
            }

            yield return new WaitForSeconds(switchInterval);
        }
    }
}
