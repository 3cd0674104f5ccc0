// The patty's surface: the cooked texture where the decal map is lit, else the uncooked one.
Shader "Custom/FoodShader"
{
    Properties
    {
        _MainTex ("Uncooked", 2D) = "white" {}
        _DecalTex ("Cooked", 2D) = "white" {}
        _DecalMap ("Cooked regions", 2D) = "black" {}
    }
    SubShader
    {
        Pass
        {
            CGPROGRAM
            #pragma vertex vert
            #pragma fragment frag
            #include "UnityCG.cginc"

            sampler2D _MainTex;
            sampler2D _DecalTex;
            sampler2D _DecalMap;

            struct v2f
            {
                float4 pos : SV_POSITION;
                float2 uv : TEXCOORD0;
            };

            v2f vert (appdata_base v)
            {
                v2f o;
                o.pos = UnityObjectToClipPos(v.vertex);
                o.uv = v.texcoord.xy;
                return o;
            }

            fixed4 frag (v2f i) : SV_Target
            {
                return lerp(tex2D(_MainTex, i.uv), tex2D(_DecalTex, i.uv), tex2D(_DecalMap, i.uv).r);
            }
            ENDCG
        }
    }
}
