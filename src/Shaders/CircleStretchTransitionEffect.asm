// CircleStretch: the new picture (s0) shows in a circle about the centre that grows with
// Progress (c0.x) until it covers the corners; the old picture (s1) is stretched outward around
// it, its centre pushed out to the circle's edge.
ps_2_0
def c2, 0.5, 0.7072, 1, 0.000001
dcl t0.xy
dcl_2d s0
dcl_2d s1
add r0.xy, t0, -c2.x           // offset from the centre
dp2add r0.z, r0, r0, c2.w
rsq r0.w, r0.z                 // 1 / distance
rcp r1.x, r0.w                 // distance
mul r1.y, c0.x, c2.y           // the circle's radius
sub r1.z, r1.x, r1.y           // 0 or more outside the circle
mad r1.w, -r1.y, r0.w, c2.z    // 1 - radius / distance
sub r2.x, c2.z, c0.x
max r2.x, r2.x, c2.w
rcp r2.x, r2.x
mul r1.w, r1.w, r2.x           // (distance - radius) / (distance * (1 - Progress))
mad r2.xy, r0, r1.w, c2.x      // the point of the old picture here
texld r3, r2, s1
texld r4, t0, s0
cmp r5, r1.z, r3, r4
mov oC0, r5
