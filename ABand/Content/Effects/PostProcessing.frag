uniform vec4 ps_uniforms_vec4[1];
uniform sampler2D ps_s0;
varying vec4 vTexCoord0;

// ps_uniforms_vec4[0]: x decrementDistance, yzw rColor, gColor, bColor (0 to 255).
void main()
{
	vec4 p = ps_uniforms_vec4[0];
	vec4 scene = texture2D(ps_s0, vTexCoord0.xy);
	float s = clamp(length(vTexCoord0.xy - 0.5) * 1.4142136 - p.x, 0.0, 1.0);
	float a = mix(scene.a, 1.0, s);
	vec3 rgb = scene.rgb * scene.a * (1.0 - s) + p.yzw / 255.0 * s;
	gl_FragColor = vec4(rgb / max(a, 0.001), a);
}
