/*
 * Turns the object slowly about the world Y axis every frame, and while a mouse button is held it
 * adds drag control. The left button adds yaw and the middle button moves along the forward axis.
 * A drag is measured from where the button went down, not from the last frame. Panning is tracked,
 * but its branch does nothing.
 */
using UnityEngine;

public class SlowlyRotateCamera : MonoBehaviour {
    private Vector3 mouseOrigin;  

    private bool isPanning;      
    private bool isRotating;       
    private bool isZooming;      

    public float turnSpeed = 4.0f;  
    public float panSpeed = 4.0f;  
    public float zoomSpeed = 4.0f;   

    void Start()
    {}

    void Update()
    {        
        // Runs before input handling, giving a steady 2 degrees per second even during a drag.
        transform.Rotate(Vector3.up * Time.deltaTime * 2f, Space.World);

        if (Input.GetMouseButtonDown(0))
        {
            // Saves the press point. Every later frame of this drag measures its offset from here.
            mouseOrigin = Input.mousePosition;
            isRotating = true;
        }

        if (Input.GetMouseButtonDown(1))
        {
            mouseOrigin = Input.mousePosition;
            isPanning = true;
        }

        if (Input.GetMouseButtonDown(2))
        {
            mouseOrigin = Input.mousePosition;
            isZooming = true;
        }

        // disable movements on button release
        if (!Input.GetMouseButton(0)) isRotating = false;
        if (!Input.GetMouseButton(1)) isPanning = false;
        if (!Input.GetMouseButton(2)) isZooming = false;

        // Rotate camera around the Y axis
        if (isRotating)
        {
            // The offset is in viewport units: a drag half the screen to the right gives x = 0.5,
            // which at turnSpeed 4 adds 2 degrees every frame while held.
            Vector3 pos = Camera.main.ScreenToViewportPoint(Input.mousePosition - mouseOrigin);

            transform.RotateAround(transform.position, Vector3.up, pos.x * turnSpeed);
        }

        if (isPanning)
        {
        }

        // Move the camera linearly along its forward direction
        if (isZooming)
        {
            Vector3 pos = Camera.main.ScreenToViewportPoint(Input.mousePosition - mouseOrigin);

            // Dragging up gives positive y and moves forward, dragging down moves back. The move
            // repeats each frame, so holding still away from the origin keeps the object moving.
            Vector3 move = pos.y * zoomSpeed * transform.forward;
            transform.Translate(move, Space.World);
        }
    }
}
