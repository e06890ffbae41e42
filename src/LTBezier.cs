/*
 * A cubic Bézier curve whose point(t) moves at nearly even speed. The constructor samples the
 * curve into a table of running lengths, and map turns a length fraction back into the curve
 * parameter.
 */
using UnityEngine;

public class LTBezier{
	
	public float length;
	
	private Vector3 a;
	private Vector3 aa;
	private Vector3 bb;
	private Vector3 cc;
	
	private float len;
	private float[] arcLengths;
	
	public LTBezier(Vector3 a, Vector3 b, Vector3 c, Vector3 d, float precision){
		this.a = a;
		// These are the power-form coefficients, so B(t) = aa·t³ + bb·t² + cc·t + a.
		aa = -a + 3*(b-c) + d;
		bb = 3*(a+c) - 6*b;
		cc = 3*(b-a);	
		
		// With precision 0.05, len is 20 and the table holds 21 sampled lengths.
		len = 1.0f / precision;
		arcLengths = new float[(int)len + 1];
		arcLengths[0] = 0.0f;
		Vector3 ov = a;
		Vector3 v;
		float clen = 0.0f;
		for(int i=1;i<=len;i++){
			v = bezierPoint(i * precision);
			clen += (ov-v).magnitude;
			arcLengths[i] = clen;
			ov = v;
		}
		length = clen;
	}
	
	
	private float map(float u){
		float targetLength = u * arcLengths[(int)len];
		int low = 0;
		int high = (int)len;
		int index = 0;
		while(low< high){
			index = low + (int)(((float)(high - low)/2.0f));
			if(arcLengths[index] < targetLength){
				low = index +1;
			}else{
				high = index;
			}
		}
		if(arcLengths[index]>targetLength){
			index--;
		}
		if(index<0){
			index=0;
		}
		// Interpolates inside the segment: with len 20, index 4 and a target halfway between
		// entries 4 and 5, the result is 4.5/20 = 0.225.
		return (index + (targetLength-arcLengths[index]) / (arcLengths[index+1] - arcLengths[index])) / len;
	}
	
	private Vector3 bezierPoint(float t){
		return (((aa * t) + bb) * t + cc) * t + a;
	}
	
	//t is between 0 and 1
	public Vector3 point(float t){
		return bezierPoint(map(t));
	}
}
