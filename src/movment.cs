/*
 * Moves its object back and forth between pointa and pointb, turning smoothly toward the current
 * goal while moving 15 units per second. pA and pB select the goal. Coming within 3 units of a
 * point on both x and z switches to the other point. pC and pD are only ever set to false.
 */
using UnityEngine;

[System.Serializable]
public class movment
		: MonoBehaviour
{
		public GameObject pointa;
		public GameObject pointb;
		public GameObject pointc;
		public GameObject pointd;
		public bool pA = true;
		public bool pB;
		public bool pC;
		public bool pD;
		public float smooth = 2;


		public virtual void Start()
		{
				pA = true;
		}

		public virtual void Update()
		{
				if (pA == true)
				{

						Quaternion targetRotation = Quaternion.LookRotation(pointa.transform.position - transform.position, Vector3.up);
						// The Slerp fraction is deltaTime times smooth, so with smooth 2 at 60 fps
						// each frame turns about 3.3 percent of the remaining angle.
						transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, Time.deltaTime * smooth);

						transform.position = Vector3.MoveTowards(transform.position, pointa.transform.position, Time.deltaTime * 15);
				}
				else
				{

						if (pB)
						{

								Quaternion targetRotation = Quaternion.LookRotation(pointb.transform.position - transform.position, Vector3.up);
								transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, Time.deltaTime * smooth);

								transform.position = Vector3.MoveTowards(transform.position, pointb.transform.position, Time.deltaTime * 15);


						}

				}
				// The arrival test is a 6-by-6 square on x and z with y ignored; a position 2
				// units off on x and 1 on z counts as arrived.
				if (transform.position.x <= pointa.transform.position.x + 3)
				{

						if (transform.position.x >= pointa.transform.position.x - 3)
						{

								if (transform.position.z <= pointa.transform.position.z + 3)
								{

										if (transform.position.z >= pointa.transform.position.z - 3)
										{

												pB = true;
												pA = false;
												pC = false;
												pD = false;
										}
								}
						}
				}
				// Checked after pointa, so if both points fall within the same square, this test
				// sets the goal back to pointa.
				if (transform.position.x <= pointb.transform.position.x + 3)
				{

						if (transform.position.x >= pointb.transform.position.x - 3)
						{

								if (transform.position.z <= pointb.transform.position.z + 3)
								{

										if (transform.position.z >= pointb.transform.position.z - 3)
										{

												pB = false;
												pA = true;
												pC = false;
												pD = false;
										}
								}
						}
				}
		}

}
