// The cooked regions, drawn into a custom render texture: _DMap gives each texel's side in steps of
// _STRIDE, and a texel is lit when the flag of its side (_DM0 to _DM5) is 1.
Shader "Custom/panfood_dmap_shader"
{
    Properties
    {
        _DMap ("Side of each texel", 2D) = "black" {}
        _COUNT ("Sides", Int) = 6
        _STRIDE ("Step between sides", Float) = 0.1666667
        _DM0 ("Side 0 cooked", Float) = 0
        _DM1 ("Side 1 cooked", Float) = 0
        _DM2 ("Side 2 cooked", Float) = 0
        _DM3 ("Side 3 cooked", Float) = 0
        _DM4 ("Side 4 cooked", Float) = 0
        _DM5 ("Side 5 cooked", Float) = 0
    }
    SubShader
    {
        Pass
        {
            CGPROGRAM
            #pragma vertex CustomRenderTextureVertexShader
            #pragma fragment frag
            #include "UnityCustomRenderTexture.cginc"

            sampler2D _DMap;
            int _COUNT;
            float _STRIDE;
            float _DM0, _DM1, _DM2, _DM3, _DM4, _DM5;

            float4 frag (v2f_customrendertexture i) : SV_Target
            {
                float flags[6] = { _DM0, _DM1, _DM2, _DM3, _DM4, _DM5 };
                int side = clamp((int)round(tex2D(_DMap, i.localTexcoord.xy).r / _STRIDE), 0, _COUNT - 1);
                float lit = flags[side];
                return float4(lit, lit, lit, 1);
            }
            ENDCG
        }
    }
}
