/*
 * Its only member is an empty per-frame hook, so attaching it adds no behaviour.
 */
using UnityEngine;

public class RandomLionTexture : MonoBehaviour
{
	void Update(){}
}
