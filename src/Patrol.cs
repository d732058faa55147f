using UnityEngine;

public class Patrol : MonoBehaviour {

    public Transform[] points;
    private int destPoint = 0;
    private NavMeshAgent agent;

    
 

    void Start ()
    {
        agent = GetComponent<NavMeshAgent>();
        // Without auto braking the agent keeps its speed through each waypoint instead of slowing
        // down.
        agent.autoBraking = false;
        GotoNextPoint();
    }

    void GotoNextPoint ()
    {      
        // With no points the agent keeps no destination and the route is skipped.
        if (points.Length == 0)
            return;
        agent.destination = points[destPoint].position;
        // Modulo loops the route back to the first point after the last.
        destPoint = (destPoint + 1) % points.Length;
    }
  

    void Update ()
    {        
        // Choose the next destination point when the agent gets
        // close to the current one, once the path to it is computed.
        if (!agent.pathPending && agent.remainingDistance < 0.5f)
        {           
            GotoNextPoint();
            Debug.Log("UpdatedConditionIsCalled");
        }
    }
}
