// LineReveal: a slanting straight line with a soft edge sweeps across the frame from left to
// right as Progress (c0.x) grows, the new picture (s0) behind it and the old one (s1) ahead.
ps_2_0
def c2, 0.3, 12, -0.5, -7.692308
dcl t0.xy
dcl_2d s0
dcl_2d s1
mad r0.x, t0.y, c2.x, t0.x     // place across the frame: (x + 0.3 y) / 1.3 is 0 to 1
mad r0.y, c0.x, c2.y, c2.z
mad_sat r0.x, r0.x, c2.w, r0.y // 1 behind the edge, 0 ahead of it; the edge is 0.1 wide
texld r1, t0, s0
texld r2, t0, s1
lrp r3, r0.x, r1, r2
mov oC0, r3
