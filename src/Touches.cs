/*
 * Drag-to-pan camera. When dragKey is pressed, it records where the pointer ray meets a ground
 * plane; while the key is held, it moves the camera by the offset between that point and the
 * current hit. Each axis stops at its limite bounds only for moves that would push further out.
 * There is no movement while the pointer is below 195 screen pixels.
 */
using UnityEngine;

[RequireComponent (typeof(Camera))]
public class Touches : MonoBehaviour
{
    public KeyCode dragKey = KeyCode.Mouse0;
    /// <summary>
    /// Built once in Start, so later changes to groundOrigin or groundNormal have no effect.
    /// </summary>
    private Plane _groundPlane;
    public Vector3 groundOrigin = Vector3.zero;
    public Vector3 groundNormal = Vector3.up;
	
    /// <summary>
    /// World point under the pointer when the drag began; it stays fixed for the whole drag.
    /// </summary>
    private Vector3 _dragOrigin;
    
	private Camera _camera;
    private Transform _transform;
	
	public float limiteMenorX;
    public float limiteMaiorX;
	public float limiteMenorY;
    public float limiteMaiorY;
	
	float valorX;
	float valorY;
	
	public void Start ()
    {
        _camera = GetComponent<Camera>();
        _transform = GetComponent<Transform>();
        _groundPlane = new Plane (groundNormal, groundOrigin);
    }
	
    public void Update ()
    {
        Ray ray = _camera.ScreenPointToRay(Input.mousePosition);
        float dist;
        if (Input.GetKeyDown (dragKey)) 
        {
            _groundPlane.Raycast (ray, out dist);
            _dragOrigin = ray.GetPoint (dist);
        }
	
		
	
        if (Input.GetKey (dragKey)) 
        {
            _groundPlane.Raycast(ray, out dist);
            Vector3 p = ray.GetPoint (dist);
            
			// Blocks only outward motion: at or beyond limiteMenorX a negative delta is dropped,
			// but a positive one still moves the camera.
			if((_camera.transform.position.x <= limiteMenorX && (_dragOrigin - p).x < 0)
				|| (_camera.transform.position.x >= limiteMaiorX && (_dragOrigin - p).x > 0))
			{
				valorX = 0;
			}
			else if(Input.mousePosition.y < 195)
			{
				valorX = 0;
			}
			else
			{
				// Example: a drag origin x of 2 and a current hit x of 1.5 give valorX 0.5, so
				// dragging left moves the camera right.
				valorX = (_dragOrigin - p).x;
			}
			
			if((_camera.transform.position.y <= limiteMenorY && (_dragOrigin - p).y < 0)
				|| (_camera.transform.position.y >= limiteMaiorY && (_dragOrigin - p).y > 0))
			{
				valorY = 0;
			}
			else if(Input.mousePosition.y < 195)
			{
				valorY = 0;
			}
			else
			{
				valorY = (_dragOrigin - p).y;
			}
			
			// z never changes.
			_transform.position += new Vector3(valorX, valorY, 0);
        }   
    }
}
