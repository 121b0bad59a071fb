using UnityEngine;
using DG.Tweening;

public class Basics : MonoBehaviour
{
    public Transform cubeA;
    public Transform cubeB;

    // Start is called before the first frame update
    void Start()
    {   
        // Initializes DOTween without recycling, with safe mode and errors-only logging
        DOTween.Init(false, true, LogBehaviour.ErrorsOnly);
        // SetRelative makes the target an offset, so each cube swings between its start and start
        // plus (-2, 2, 0) forever.
        cubeA.DOMove(new Vector3(-2, 2, 0), 1).SetRelative().SetLoops(-1, LoopType.Yoyo);
        DOTween.To(() => cubeB.position, x => cubeB.position = x, new Vector3(-2, 2, 0), 1).SetRelative().SetLoops(-1, LoopType.Yoyo);
    }
}
