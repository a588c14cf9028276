/*
 * Holds three integers set once in the constructor and logs a marker plus each value; a and c can
 * be read back, b cannot.
 */
using UnityEngine;

public class CS2 {
	
	int a;//攻击距离
	int b;//剩余时间
	int c;//显示提示
	public CS2(int i,int j,int f){
		a=i;
		b=j;
		c=f;
		
		Debug.Log(123);
		Debug.Log(a);
		Debug.Log(b);
		Debug.Log(c);
	}
	public int Get_a(){
		return a;
	}
	public int Get_c(){
		return c;
	}

}
