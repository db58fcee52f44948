using UnityEngine;

/// <summary>
/// Enemy shell: moves along its local z at _speed units per second, removes itself after 2 s and
/// stops when it hits something; Danduoi, on the same shell, does the hit and the explosion.
/// </summary>
public class bull : MonoBehaviour
{
	public float _speed = 5;

	void Start ()
	{
		Destroy (gameObject, 2.0f);
	}

	void Update ()
	{
		transform.Translate (new Vector3 (0, 0, _speed * Time.deltaTime));
	}

	void OnCollisionEnter (Collision collision)
	{
		_speed = 0;
		GetComponent<SphereCollider> ().enabled = false;
	}
}
